using Microsoft.EntityFrameworkCore;
using Zenrira.Data.Model;

namespace Zenrira.Tests;

public class DataModelTests
{
    [Fact]
    public void Model_builds_and_the_init_migration_is_found_once()
    {
        using var context = new SyrorelContext();

        Assert.Equal(new[] { "20240102100500_Init", "20261108135049_partnermegjegyzes" }, context.Database.GetMigrations());
        Assert.Equal(20, context.Model.GetEntityTypes().Count());
    }
}
