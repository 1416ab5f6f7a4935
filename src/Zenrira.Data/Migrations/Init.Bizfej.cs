/*
 * Defines the table named t_bizfej as one step of the Init migration, using SQL Server column
 * types. UpBizfej is a private static helper: it adds its operations to the MigrationBuilder it is
 * given and runs nothing itself. The table's composite and single-column foreign keys point at
 * t_biztipus, t_ceg and t_partner, so those tables and their keys must already be created earlier
 * in the same builder.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Zenrira.Data.Migrations
{
    /// <inheritdoc />
    public partial class Init : Migration
    {
        /// <summary>
        /// Only the create step appears here, so the matching drop of t_bizfej has to come before
        /// any drop of t_biztipus, t_ceg or t_partner, because those three are referenced by this
        /// table.
        /// </summary>
        private static void UpBizfej(MigrationBuilder migrationBuilder)
        {
            // The key and the four non-null Guid columns get no default value, so every insert
            // must supply them. The nullable r_ Guid columns have no foreign key and can hold any
            // value. nvarchar(max) columns cannot be index key columns in SQL Server, while e_kod
            // is capped at 50 characters and e_rsz at 20. DateOnly maps to the SQL date type, so
            // no time of day is stored.
            migrationBuilder.CreateTable(
                name: "t_bizfej",
                columns: table => new
                {
                    bizfej_id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    biztipus = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    ceg_id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    partner_id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    r_honnan = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    r_hova = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    r_mikor = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    r_ki = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    e_kod = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: false),
                    e_rsz = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: true),
                    e_status = table.Column<int>(type: "int", nullable: false),
                    e_date = table.Column<DateOnly>(type: "date", nullable: false),
                    e_date_teljesites = table.Column<DateOnly>(type: "date", nullable: true),
                    e_date_lejarat = table.Column<DateOnly>(type: "date", nullable: true),
                    e_fill = table.Column<int>(type: "int", nullable: false),
                    e_netto = table.Column<int>(type: "int", nullable: false),
                    e_vatval = table.Column<int>(type: "int", nullable: false),
                    e_nettoeur = table.Column<int>(type: "int", nullable: false),
                    e_afa = table.Column<int>(type: "int", nullable: false),
                    e_brutto = table.Column<int>(type: "int", nullable: false),
                    e_linenum = table.Column<int>(type: "int", nullable: false),
                    e_partfill = table.Column<int>(type: "int", nullable: false),
                    r_cnt_ter = table.Column<int>(type: "int", nullable: false),
                    r_cnt_fiz = table.Column<int>(type: "int", nullable: false),
                    r_cnt_lock = table.Column<int>(type: "int", nullable: false),
                    r_userid = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    szalladdr_zip = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    szalladdr_city = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    szalladdr_add = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    szalladdr_street = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    szalladdr_stnum = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    szalladdr_floor = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    szalladdr_door = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    rog_taj = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    rog_iv = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    rog_bl = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    rog_ferb = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    rog_ferdat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    rog_fertol = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    rog_fertig = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    e_szamla_id = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    e_tag = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    eredet_id = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // bizfej_id on its own is the primary key, so two rows with the same Guid fail
                    // on insert.
                    table.PrimaryKey("PK_t_bizfej", x => x.bizfej_id);
                    // Because ceg_id is part of this key, the referenced t_biztipus row must have
                    // the same ceg_id as this row. For example, a row with ceg_id A can only use a
                    // biztipus that exists for A. SQL Server requires (biztipus, ceg_id) to be the
                    // primary key or a unique key of t_biztipus. With Restrict, that t_biztipus
                    // row cannot be deleted while rows here point to it.
                    table.ForeignKey(
                        name: "FK_t_bizfej_t_biztipus_biztipus_ceg_id",
                        columns: x => new { x.biztipus, x.ceg_id },
                        principalTable: "t_biztipus",
                        principalColumns: new[] { "biztipus", "ceg_id" },
                        onDelete: ReferentialAction.Restrict);
                    // With Restrict, deleting a t_ceg row fails while any t_bizfej row still holds
                    // its ceg_id.
                    table.ForeignKey(
                        name: "FK_t_bizfej_t_ceg_ceg_id",
                        column: x => x.ceg_id,
                        principalTable: "t_ceg",
                        principalColumn: "ceg_id",
                        onDelete: ReferentialAction.Restrict);
                    // partner_id is not null, so every row must point to an existing t_partner
                    // row. With Restrict, that partner cannot be deleted while rows here point to
                    // it.
                    table.ForeignKey(
                        name: "FK_t_bizfej_t_partner_partner_id",
                        column: x => x.partner_id,
                        principalTable: "t_partner",
                        principalColumn: "partner_id",
                        onDelete: ReferentialAction.Restrict);
                });
        }
    }
}
