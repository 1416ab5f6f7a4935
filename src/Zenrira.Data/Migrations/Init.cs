/*
 * Defines a schema migration: Up builds the database by calling four helper steps in a fixed
 * sequence, and Down takes it apart by dropping twenty tables by name, one after another.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Zenrira.Data.Migrations
{
    public partial class Init : Migration
    {
        /// <summary>
        /// Runs the pieces' table creations in the order their foreign keys need.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // All four helpers are handed the same builder, so their operations are queued into
            // one migration and run in the order these calls make them.
            UpBiztipus(migrationBuilder);
            UpKeszlet(migrationBuilder);
            UpLeltartetegyedi(migrationBuilder);
            UpBizfej(migrationBuilder);
        }

        /// <summary>
        /// Queued drops run in sequence, so moving a table ahead of one that still references it
        /// would make that drop fail.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "t_arnev");

            migrationBuilder.DropTable(
                name: "t_biztet");

            migrationBuilder.DropTable(
                name: "t_biztetegyedi");

            migrationBuilder.DropTable(
                name: "t_keszlet");

            migrationBuilder.DropTable(
                name: "t_keszletegyedi");

            migrationBuilder.DropTable(
                name: "t_leltartet");

            migrationBuilder.DropTable(
                name: "t_leltartetegyedi");

            migrationBuilder.DropTable(
                name: "t_systempref");

            migrationBuilder.DropTable(
                name: "t_teendo");

            migrationBuilder.DropTable(
                name: "t_bizfej");

            migrationBuilder.DropTable(
                name: "t_raktar");

            migrationBuilder.DropTable(
                name: "t_cikk");

            migrationBuilder.DropTable(
                name: "t_leltarfej");

            migrationBuilder.DropTable(
                name: "t_biztipus");

            migrationBuilder.DropTable(
                name: "t_partner");

            migrationBuilder.DropTable(
                name: "t_cikkcsoport");

            migrationBuilder.DropTable(
                name: "t_szam");

            migrationBuilder.DropTable(
                name: "t_fizetesimod");

            migrationBuilder.DropTable(
                name: "t_partnercsoport");

            // This is the last drop, after which none of the twenty tables named here remain.
            migrationBuilder.DropTable(
                name: "t_ceg");
        }
    }
}
