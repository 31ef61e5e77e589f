/*
 * Reverses this migration in Entity Framework Core by dropping three Academic tables in a fixed
 * order.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
	public partial class StructInstCapBuildExpansionRequest : Migration
	{
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each DropTable call deletes the named table along with all rows it holds.
            migrationBuilder.DropTable(
                name: "Academic_StructInstCapBuildExpansions");

            migrationBuilder.DropTable(
                name: "Academic_ActivityTypes");

            migrationBuilder.DropTable(
                name: "Academic_ExpansionItems");
        }
    }
}
