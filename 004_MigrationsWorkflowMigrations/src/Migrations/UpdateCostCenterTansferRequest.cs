/*
 * Adds a nullable int CostCenter column to WF_TransferRequest through an EF Core migration bound
 * to WorkflowContext, and removes it again on rollback. Up and Down mirror each other on the same
 * table and column name.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094320_UpdateCostCenterTansferRequest")]
    public partial class UpdateCostCenterTansferRequest : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        public UpdateCostCenterTansferRequest()
            : base()
        {
        }

        /// <summary>
        /// Because the column is nullable, existing transfer request rows get NULL and no default
        /// value is needed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Keyed as the CostCenter table is (see WF_TimeSheetRequestDetail.CostCenter).
            migrationBuilder.AddColumn<int>(
                name: "CostCenter",
                table: "WF_TransferRequest",
                type: "int",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column also discards any cost center values stored in it since Up ran.
            migrationBuilder.DropColumn(
                name: "CostCenter",
                table: "WF_TransferRequest");
        }
    }
}
