/*
 * Builds the t_leltartetegyedi table for the Init migration, with restrict-delete foreign keys to
 * t_cikk and t_leltarfej and an index on cikk_id. The method is private static, so it runs only
 * when other code in the partial Init class calls it.
 */
using System;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Zenrira.Data.Model;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Zenrira.Data.Migrations
{
    /// <inheritdoc />
    public partial class Init : Migration
    {
        private static void UpLeltartetegyedi(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "t_leltartetegyedi",
                columns: table => new
                {
                    leltarfej_id = table.Column<int>(type: "INTEGER", nullable: false),
                    cikk_id = table.Column<int>(type: "INTEGER", nullable: false),
                    gyariszam = table.Column<string>(type: "TEXT", unicode: false, maxLength: 255, nullable: false),
                    mennyiseg = table.Column<decimal>(type: "TEXT", precision: 18, scale: 4, nullable: false),
                    rogzito_id = table.Column<int>(type: "INTEGER", nullable: false),
                    datum = table.Column<DateTime>(type: "TEXT", nullable: false),
                    raktarhely = table.Column<string>(type: "TEXT", unicode: false, maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // The composite key allows one row for each serial number (gyariszam) of an
                    // item (cikk_id) under a given header (leltarfej_id), so a duplicate of all
                    // three values is rejected.
                    table.PrimaryKey("PK_t_leltartetegyedi", x => new { x.leltarfej_id, x.cikk_id, x.gyariszam });
                    // With Restrict, deleting a t_cikk row fails while rows here still reference
                    // it.
                    table.ForeignKey(
                        name: "FK_t_leltartetegyedi_t_cikk_cikk_id",
                        column: x => x.cikk_id,
                        principalTable: "t_cikk",
                        principalColumn: "cikk_id",
                        onDelete: ReferentialAction.Restrict);
                    // Likewise, a t_leltarfej row cannot be deleted while rows here still
                    // reference it.
                    table.ForeignKey(
                        name: "FK_t_leltartetegyedi_t_leltarfej_leltarfej_id",
                        column: x => x.leltarfej_id,
                        principalTable: "t_leltarfej",
                        principalColumn: "leltarfej_id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Lookups by leltarfej_id can use the primary key because it is the key's leading
            // column, but cikk_id is not, so it gets its own index.
            migrationBuilder.CreateIndex(
                name: "IX_t_leltartetegyedi_cikk_id",
                table: "t_leltartetegyedi",
                column: "cikk_id");
        }
    }
}
