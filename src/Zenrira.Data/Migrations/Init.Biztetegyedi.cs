/*
 * Declares the keys of the t_biztetegyedi table in the Init migration: a three-column primary key
 * and foreign keys to t_bizfej and t_cikk.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

namespace Zenrira.Data.Migrations;

public partial class Init : Migration
{
    private static void BiztetegyediKulcsok(CreateTableBuilder<BiztetegyediOszlopok> table)
    {
        // A row that repeats all three values is rejected, so rows sharing bizfej_id and cikk_id
        // must differ in gyariszam.
        table.PrimaryKey("PK_t_biztetegyedi", x => new { x.bizfej_id, x.cikk_id, x.gyariszam });

        // The null schema falls back to the default; Restrict on delete blocks removing a t_bizfej
        // row still referenced here.
        table.ForeignKey("FK_t_biztetegyedi_t_bizfej_bizfej_id", x => x.bizfej_id, "t_bizfej", "bizfej_id", null, ReferentialAction.NoAction, ReferentialAction.Restrict);

        table.ForeignKey("FK_t_biztetegyedi_t_cikk_cikk_id", x => x.cikk_id, "t_cikk", "cikk_id", null, ReferentialAction.NoAction, ReferentialAction.Restrict);
    }

    /// <summary>
    /// Holds the column builders that the key lambdas above pick columns from.
    /// </summary>
    private class BiztetegyediOszlopok
    {
        public OperationBuilder<AddColumnOperation> bizfej_id { get; init; }

        public OperationBuilder<AddColumnOperation> cikk_id { get; init; }

        public OperationBuilder<AddColumnOperation> gyariszam { get; init; }
    }
}
