/*
 * Defines part of the Init migration's schema step: creating two tables that hold values keyed by
 * raktar, cikk and ceg ids. Every foreign key in both tables points to t_ceg, t_cikk or t_raktar,
 * so those tables must already exist when these operations run.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Zenrira.Data.Model;

#nullable disable

namespace Zenrira.Data.Migrations
{
    /// <inheritdoc />
    public partial class Init : Migration
    {
        /// <summary>
        /// Only queues create-table operations on the builder; nothing touches the database until
        /// the migration is applied.
        /// </summary>
        private static void UpKeszlet(MigrationBuilder migrationBuilder)
        {
            // The decimal(18,6) column keeps six fractional digits and up to twelve integer
            // digits, so 123.456789 is stored exactly, while a seventh fractional digit is
            // rounded.
            migrationBuilder.CreateTable(
                name: "t_keszlet",
                columns: table => new
                {
                    raktar_id = table.Column<long>(type: "bigint", nullable: false),
                    cikk_id = table.Column<long>(type: "bigint", nullable: false),
                    ceg_id = table.Column<long>(type: "bigint", nullable: false),
                    keszlet = table.Column<decimal>(type: "decimal(18,6)", precision: 18, scale: 6, nullable: false)
                },
                constraints: table =>
                {
                    // Because ceg_id is part of the key, the same raktar_id and cikk_id pair may
                    // appear once for each distinct ceg_id.
                    table.PrimaryKey("PK_t_keszlet", x => new { x.raktar_id, x.cikk_id, x.ceg_id });
                    // Restrict makes deleting a t_ceg row fail while any t_keszlet row still
                    // references it; the two keys below behave the same for t_cikk and t_raktar.
                    table.ForeignKey(
                        name: "FK_t_keszlet_t_ceg_ceg_id",
                        column: x => x.ceg_id,
                        principalTable: "t_ceg",
                        principalColumn: "ceg_id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_t_keszlet_t_cikk_cikk_id",
                        column: x => x.cikk_id,
                        principalTable: "t_cikk",
                        principalColumn: "cikk_id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_t_keszlet_t_raktar_raktar_id",
                        column: x => x.raktar_id,
                        principalTable: "t_raktar",
                        principalColumn: "raktar_id",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateTable(
                name: "t_keszletegyedi",
                columns: table => new
                {
                    raktar_id = table.Column<long>(type: "bigint", nullable: false),
                    cikk_id = table.Column<long>(type: "bigint", nullable: false),
                    gyariszam = table.Column<string>(type: "nvarchar(255)", maxLength: 255, nullable: false),
                    ceg_id = table.Column<long>(type: "bigint", nullable: false),
                    aktiv = table.Column<bool>(type: "bit", nullable: false)
                },
                constraints: table =>
                {
                    // Unlike t_keszlet, this key omits ceg_id, so a given gyariszam can exist only
                    // once per raktar_id and cikk_id, whatever its ceg_id; gyariszam is non-null
                    // and capped at 255 characters.
                    table.PrimaryKey("PK_t_keszletegyedi", x => new { x.raktar_id, x.cikk_id, x.gyariszam });
                    table.ForeignKey(
                        name: "FK_t_keszletegyedi_t_ceg_ceg_id",
                        column: x => x.ceg_id,
                        principalTable: "t_ceg",
                        principalColumn: "ceg_id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_t_keszletegyedi_t_cikk_cikk_id",
                        column: x => x.cikk_id,
                        principalTable: "t_cikk",
                        principalColumn: "cikk_id",
                        onDelete: ReferentialAction.Restrict);
                    // Deleting a t_raktar row is blocked while rows here reference it.
                    table.ForeignKey(
                        name: "FK_t_keszletegyedi_t_raktar_raktar_id",
                        column: x => x.raktar_id,
                        principalTable: "t_raktar",
                        principalColumn: "raktar_id",
                        onDelete: ReferentialAction.Restrict);
                });
        }
    }
}
