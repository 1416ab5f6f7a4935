#nullable disable

namespace Zenrira.Data.Migrations
{
    /// <summary>
    /// Initial migration.
    /// </summary>
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Zenrira.Data.Model.SyrorelContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20240102100500_Init")]
    public partial class Init : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
