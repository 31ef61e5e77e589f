using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094324_updateRenewContractFixDate")]
    public partial class updateRenewContractFixDate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The contract dates were datetime2 while the old contract dates are datetime, as
            // FixRequestsDateType made the other request dates.
            migrationBuilder.AlterColumn<System.DateTime>(
                name: "ContractFromDate",
                table: "WF_RenewContractRequests",
                type: "datetime",
                nullable: true,
                oldClrType: typeof(System.DateTime),
                oldType: "datetime2",
                oldNullable: true);

            // datetime covers only the years 1753 to 9999 and rounds to about 1/300 second.
            // Earlier datetime2 values make this step fail, and fractional seconds are rounded.
            migrationBuilder.AlterColumn<System.DateTime>(
                name: "ContractToDate",
                table: "WF_RenewContractRequests",
                type: "datetime",
                nullable: true,
                oldClrType: typeof(System.DateTime),
                oldType: "datetime2",
                oldNullable: true);
        }

        /// <summary>
        /// Widening back to datetime2 keeps every value, but the precision that datetime rounded
        /// off in Up does not come back.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<System.DateTime>(
                name: "ContractFromDate",
                table: "WF_RenewContractRequests",
                type: "datetime2",
                nullable: true,
                oldClrType: typeof(System.DateTime),
                oldType: "datetime",
                oldNullable: true);

            migrationBuilder.AlterColumn<System.DateTime>(
                name: "ContractToDate",
                table: "WF_RenewContractRequests",
                type: "datetime2",
                nullable: true,
                oldClrType: typeof(System.DateTime),
                oldType: "datetime",
                oldNullable: true);
        }
    }
}
