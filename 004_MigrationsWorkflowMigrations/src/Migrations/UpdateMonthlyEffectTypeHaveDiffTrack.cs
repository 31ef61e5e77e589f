using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241001065024_UpdateMonthlyEffectTypeHaveDiffTrack")]
    public partial class UpdateMonthlyEffectTypeHaveDiffTrack : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing effect types get false through the default, so none of them has a different
            // track until it is set.
            migrationBuilder.AddColumn<bool>(
                name: "HaveDiffTrack",
                table: "WF_MonthlyEffectType",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removing the column discards every stored flag.
            migrationBuilder.DropColumn(
                name: "HaveDiffTrack",
                table: "WF_MonthlyEffectType");
        }
    }
}
