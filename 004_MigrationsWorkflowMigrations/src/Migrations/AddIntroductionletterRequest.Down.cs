/*
 * Rolls back this migration by dropping three workflow tables in sequence: introduction-letter
 * requests first, then letter authorities, then letter types.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class AddIntroductionletterRequest : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also deletes all of its rows.
            migrationBuilder.DropTable(
                name: "WF_IntroductionletterRequest");

            migrationBuilder.DropTable(
                name: "WF_LetterAuthority");

            migrationBuilder.DropTable(
                name: "WF_letterTypes");
        }
    }
}
