/*
 * Replaces the IsEdit flag on WF_CompensationAllowanceTypes with a CanEditCostCenter flag in the
 * Workflow schema, and Down swaps them back.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240805104438_AddingCanEditCostCenterToTypes")]
    public partial class AddingCanEditCostCenterToTypes : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn("IsEdit", "WF_CompensationAllowanceTypes");
            // A non-null column needs a value for rows already present, so the SQL default sets
            // CanEditCostCenter to true on every existing row; the dropped IsEdit values are not
            // carried over.
            migrationBuilder.AddColumn<bool>("CanEditCostCenter", "WF_CompensationAllowanceTypes", type: "bit", nullable: false, defaultValueSql: "((1))");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn("CanEditCostCenter", "WF_CompensationAllowanceTypes");
            // The re-added IsEdit column starts false on every row, whatever CanEditCostCenter
            // held.
            migrationBuilder.AddColumn<bool>("IsEdit", "WF_CompensationAllowanceTypes", type: "bit", nullable: false, defaultValue: false);
        }
    }
}
