/*
 * Builds the tables t_biztipus, t_szamlatomb, t_szam and t_nyelv, then their indexes, through one
 * static helper on the partial Init migration. Most keys pair an id with ceg_id, so the same id
 * can repeat across companies. t_biztipus and t_szam reference each other, so t_biztipus is
 * created without its link to t_szam, t_szam is created with its key back to t_biztipus, and the
 * missing key is added afterwards. The tables t_ceg, modulok and print.t_nyomtatvany must already
 * exist when these operations run, because the foreign keys point at them.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Zenrira.Data.Model;



namespace Zenrira.Data.Migrations;

public partial class Init : Migration
{
    /// <summary>
    /// Only appends operations to dbb, and they run in the order appended when the migration is
    /// applied, so the creation order below is what lets each foreign key find its principal table.
    /// </summary>
    private static void UpBiztipus(MigrationBuilder dbb)
    {
        #region t_biztipus

        // No identity annotation is set on biztipus, so inserts must supply it. With the key
        // (biztipus, ceg_id), company 1 and company 2 can both have biztipus 5. The datetime2(3)
        // columns keep millisecond precision.
        dbb.CreateTable("t_biztipus", table => new
        {
            biztipus = table.Column<int>(nullable: false),
            ceg_id = table.Column<int>(nullable: false),
            szam_id = table.Column<int>(nullable: true),
            leiras = table.Column<string>(nullable: false),
            reg_idopont = table.Column<DateTime>(nullable: true, type: "datetime2(3)"),
            module_kod = table.Column<string>(nullable: true),
            famod = table.Column<bool>(nullable: true),
            tipus = table.Column<int>(nullable: true),
            kpa = table.Column<bool>(nullable: true),
            op_reg_uid = table.Column<int>(nullable: true),
            op_mod_uid = table.Column<int>(nullable: true),
            op_reg = table.Column<string>(unicode: false, maxLength: 255, nullable: true),
            op_mod = table.Column<string>(unicode: false, maxLength: 255, nullable: true),
            mod_idopont = table.Column<DateTime>(nullable: true, type: "datetime2(3)")
        },
        constraints: table =>
       {
           table.PrimaryKey("PK_t_biztipus", x => new
           {
               x.biztipus,
               x.ceg_id
           });
           // Deleting a t_ceg row removes its t_biztipus rows, and through the key to t_szam at
           // the end of this method, their t_szam rows too.
           table.ForeignKey(
                name: "FK_t_biztipus_t_ceg_ceg_id",
                column: x => x.ceg_id,
                principalTable: "t_ceg",
                principalColumn: "ceg_id",
                onDelete: ReferentialAction.Cascade);
       });

        #endregion t_biztipus

        #region t_szamlatomb

        // szamlatomb_id also has no identity, so callers choose it per company, as with biztipus.
        dbb.CreateTable("t_szamlatomb",
            table => new
            {
                szamlatomb_id = table.Column<int>(nullable: false),
                ceg_id = table.Column<int>(nullable: false),
                modul_id = table.Column<int>(nullable: false),
                tipus = table.Column<int>(nullable: false),
                kezd_szam = table.Column<int>(nullable: false),
                veg_szam = table.Column<int>(nullable: false),
                mod_idopont = table.Column<DateTime>(nullable: true, type: "datetime2(3)"),
                comment = table.Column<string>(nullable: true),
                nyomtatvany_id = table.Column<int>(nullable: true),
                letrehozta_user_id = table.Column<int>(nullable: true),
                modositotta_user_id = table.Column<int>(nullable: true),
                op_reg = table.Column<string>(unicode: false, maxLength: 255, nullable: true),
                op_mod = table.Column<string>(unicode: false, maxLength: 255, nullable: true),
                reg_idopont = table.Column<DateTime>(nullable: true, type: "datetime2(3)")
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_t_szamlatomb", x => new
                {
                    x.szamlatomb_id,
                    x.ceg_id
                });
                // Deleting a modulok row deletes every t_szamlatomb row that uses it.
                table.ForeignKey(
                    name: "FK_t_szamlatomb_modulok_modul_id",
                    column: x => x.modul_id,
                    principalTable: "modulok",
                    principalColumn: "modul_id",
                    onDelete: ReferentialAction.Cascade);
                table.ForeignKey(
                    name: "FK_t_szamlatomb_t_ceg_ceg_id",
                    column: x => x.ceg_id,
                    principalTable: "t_ceg",
                    principalColumn: "ceg_id",
                    onDelete: ReferentialAction.Cascade);
                // The principal table lives in the print schema. SetNull works only because
                // nyomtatvany_id is nullable: deleting a t_nyomtatvany row keeps the t_szamlatomb
                // row and clears its reference.
                table.ForeignKey(
                    name: "FK_t_szamlatomb_t_nyomtatvany_nyomtatvany_id",
                    column: x => x.nyomtatvany_id,
                    principalTable: "t_nyomtatvany",
                    principalColumn: "nyomtatvany_id",
                    principalSchema: "print",
                    onDelete: ReferentialAction.SetNull);
            });

        #endregion t_szamlatomb

        #region t_szam        
        // t_szam has no direct key to t_ceg. Its ceg_id is tied to a company only through the
        // composite key to t_biztipus.
        dbb.CreateTable("t_szam", table => new
        {
            szam_id = table.Column<int>(nullable: false),
            ceg_id = table.Column<int>(nullable: false),
            biztipus = table.Column<int>(nullable: false),
            contact = table.Column<string>(nullable: true),
            reg_idopont = table.Column<DateTime>(nullable: true, type: "datetime2(3)"),
            comment = table.Column<string>(nullable: true),
            szamlatipus = table.Column<int>(nullable: false),
            op_reg = table.Column<string>(unicode: false, maxLength: 255, nullable: true),
            op_mod = table.Column<string>(unicode: false, maxLength: 255, nullable: true),
            mod_idopont = table.Column<DateTime>(nullable: true, type: "datetime2(3)")
        },
            constraints: table =>
            {
                table.PrimaryKey("PK_t_szam", x => new
                {
                    x.szam_id,
                    x.ceg_id
                });
                // A row with biztipus 5 and ceg_id 2 needs a t_biztipus row (5, 2) to exist, and
                // deleting that t_biztipus row deletes the t_szam row as well.
                table.ForeignKey(
                    name: "FK_t_szam_t_biztipus_biztipus_ceg_id",
                    columns: x => new { x.biztipus, x.ceg_id },
                    principalTable: "t_biztipus",
                    principalColumns: new[] { "biztipus", "ceg_id" },
                    onDelete: ReferentialAction.Cascade);
            });
        #endregion t_szam

        // Added once t_szam exists, as the two tables point to each other.
        // Reusing ceg_id in this key means a document type can only point to a t_szam row of
        // its own company. While szam_id is null, SQL Server does not check the composite key,
        // so the link is optional. Restrict blocks deleting a t_szam row that a document type
        // still points to. That includes rows removed by the cascade from t_biztipus.
        dbb.AddForeignKey(
             name: "FK_t_biztipus_t_szam_szam_id_ceg_id",
             table: "t_biztipus",
             columns: new[] { "szam_id", "ceg_id" },
             principalTable: "t_szam",
             principalColumns: new[] { "szam_id", "ceg_id" },
             onDelete: ReferentialAction.Restrict);

        #region t_nyelv
        // Unlike the tables above, nyelv_id is generated by SQL Server, starting at 1 and stepping
        // by 1, so inserts leave it out.
        dbb.CreateTable("t_nyelv", table => new
        {
            nyelv_id = table.Column<int>(nullable: false)
                .Annotation("SqlServer:Identity", "1, 1"),
            ceg_id = table.Column<int>(nullable: false),
            nyelv = table.Column<string>(unicode: false, maxLength: 5, nullable: false, comment: "nyelv"),
            leiras = table.Column<string>(unicode: false, maxLength: 256, nullable: false),
            reg_idopont = table.Column<DateTime>(nullable: true, type: "datetime2(3)"),
            mod_idopont = table.Column<DateTime>(nullable: true, type: "datetime2(3)")
        },
            constraints: table =>
            {
                // The key is nyelv_id alone, so ceg_id is not part of it and gets its own index
                // below.
                table.PrimaryKey("PK_t_nyelv", x => x.nyelv_id);
                table.ForeignKey(
                    name: "FK_t_nyelv_t_ceg_ceg_id",
                    column: x => x.ceg_id,
                    principalTable: "t_ceg",
                    principalColumn: "ceg_id",
                    onDelete: ReferentialAction.Cascade);
            }
        );
        #endregion t_nyelv

        #region indexes

        // Since (biztipus, ceg_id) is already unique through the primary key, this uniqueness can
        // never reject a row the key accepts. Its leading tipus column lets queries filter
        // t_biztipus by tipus with an index seek.
        dbb.CreateIndex("ix_t_biztipustipus",
            "t_biztipus",
            columns: new[] { "tipus", "biztipus", "ceg_id" },
            unique: true);
        // ceg_id is the second column of the primary key, so the key's index cannot serve lookups
        // by ceg_id alone, such as the cascade check when a t_ceg row is deleted.
        dbb.CreateIndex("IX_t_biztipus_ceg_id",
            "t_biztipus",
            column: "ceg_id");
        // Supports lookups by company and the cascade from t_ceg, because ceg_id is outside
        // t_nyelv's key.
        dbb.CreateIndex("IX_t_nyelv_ceg_id",
            "t_nyelv",
            column: "ceg_id");

        // modul_id is outside the key, so without this index a delete in modulok would scan
        // t_szamlatomb to find rows to cascade.
        dbb.CreateIndex("IX_t_szamlatomb_modul_id",
            "t_szamlatomb",
            column: "modul_id");
        // As with t_biztipus, ceg_id is the key's second column and needs its own index for
        // lookups by company.
        dbb.CreateIndex("IX_t_szamlatomb_ceg_id",
            "t_szamlatomb",
            column: "ceg_id");
        // Lets the SetNull action find the rows that point to a deleted t_nyomtatvany row.
        dbb.CreateIndex("IX_t_szamlatomb_nyomtatvany_id",
            "t_szamlatomb",
            column: "nyomtatvany_id");

        #endregion indexes

    }
}
