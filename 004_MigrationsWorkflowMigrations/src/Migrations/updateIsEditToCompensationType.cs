using Microsoft.EntityFrameworkCore.Infrastructure;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(WorkflowContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20240801092230_updateIsEditToCompensationType")]
    public partial class updateIsEditToCompensationType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Not nullable with default false, so every existing compensation allowance type
            // starts with IsEdit off.
            migrationBuilder.AddColumn<bool>(
                name: "IsEdit",
                table: "WF_CompensationAllowanceTypes",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any IsEdit values set since Up ran.
            migrationBuilder.DropColumn(
                name: "IsEdit",
                table: "WF_CompensationAllowanceTypes");
        }
    }
}
