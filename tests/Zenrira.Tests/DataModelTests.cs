/*
 * Checks the data layer as a whole: the migrations EF finds, the number of entity types, the
 * embedded schema script against EF's own, and that registration fails when no database answers.
 */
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
        // This counts all entity types, so adding or removing one changes the number.
        Assert.Equal(20, context.Model.GetEntityTypes().Count());
    }

    [Fact]
    public void Embedded_schema_script_is_what_EF_generates_for_SQL_Server()
    {
        static string Normalize(string sql) => string.Join("\n", sql.Replace("\r\n", "\n").Split('\n').Select(l => l.TrimEnd())).Trim();
        using var context = new SyrorelContext();

        var generated = Normalize(context.Database.GenerateCreateScript());

        Assert.Contains("CREATE TABLE [t_bizfej]", generated);
        // Line endings and trailing spaces are normalized first, so any other difference, such as
        // a changed model, fails until 001_schema.sql is regenerated.
        Assert.Equal(generated, Normalize(TestServices.Script("001_schema.sql")));
    }

    [Fact]
    public void Start_stops_when_the_database_cannot_be_upgraded()
    {
        var services = new Microsoft.Extensions.DependencyInjection.ServiceCollection();

        // The connection string points at port 9 on the local machine with a two-second timeout
        // and no retry, so Register fails quickly.
        Assert.Throws<ApplicationException>(() => Zenrira.Data.DependencyRegister.Register(services, "Server=127.0.0.1,9;Database=zenrira;Connect Timeout=2;ConnectRetryCount=0;TrustServerCertificate=True"));
    }
}
