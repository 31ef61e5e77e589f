/*
 * An EF Core migration that adds a required boolean IsFromMobile column to the
 * WorkFlow.RequestCasual table, and drops it again when rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20240117094707_AddingIsFromMobileToCasualRequest")]
    public partial class AddingIsFromMobileToCasualRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the default of false is what existing rows receive
            // when the column is added.
            migrationBuilder.AddColumn<bool>(
                name: "IsFromMobile",
                schema: "WorkFlow",
                table: "RequestCasual",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up, and the values stored in the column are lost.
            migrationBuilder.DropColumn(
                name: "IsFromMobile",
                schema: "WorkFlow",
                table: "RequestCasual");
        }
    }
}
