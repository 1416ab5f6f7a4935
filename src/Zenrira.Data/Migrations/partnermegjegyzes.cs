/*
 * Adds a nullable belso_megjegyzes column of up to 200 characters to t_partner, and Down removes
 * it again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Zenrira.Data.Migrations
{
    /// <inheritdoc />
    public partial class partnermegjegyzes : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing partner rows get null and need no default.
            migrationBuilder.AddColumn<string>(
                name: "belso_megjegyzes",
                table: "t_partner",
                type: "nvarchar(200)",
                maxLength: 200,
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values stored in it.
            migrationBuilder.DropColumn(
                name: "belso_megjegyzes",
                table: "t_partner");
        }
    }
}
