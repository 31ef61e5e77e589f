/*
 * Adds a nullable float MaxAmount column to WF_MonthlyEffectType in the WorkflowContext database,
 * and Down removes it to undo Up.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240919100021_UpdateMonthlyEffectTypeMaxAmount")]
    public partial class UpdateMonthlyEffectTypeMaxAmount : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows get null and need no default value.
            migrationBuilder.AddColumn<double>(
                name: "MaxAmount",
                table: "WF_MonthlyEffectType",
                type: "float",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses any MaxAmount values stored since Up ran.
            migrationBuilder.DropColumn(
                name: "MaxAmount",
                table: "WF_MonthlyEffectType");
        }
    }
}
