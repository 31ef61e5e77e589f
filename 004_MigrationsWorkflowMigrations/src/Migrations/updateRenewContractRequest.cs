/*
 * Adds two nullable datetime2 date columns, ContractFromDate and ContractToDate, to the
 * WF_RenewContractRequests table for the workflow context, and removes them again on rollback.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231031134312_updateRenewContractRequest")]
    public partial class updateRenewContractRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both columns are nullable, so rows that already exist keep NULL and need no default
            // value.
            migrationBuilder.AddColumn<System.DateTime>(
                name: "ContractFromDate",
                table: "WF_RenewContractRequests", 
                type: "datetime2",
                nullable: true);

            migrationBuilder.AddColumn<System.DateTime>(
                name: "ContractToDate",
                table: "WF_RenewContractRequests",
                type: "datetime2",
                nullable: true);
        }

        /// <summary>
        /// Down reverses Up, and any dates stored in these columns are lost when they are dropped.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ContractFromDate",
                table: "WF_RenewContractRequests");

            migrationBuilder.DropColumn(
                name: "ContractToDate",
                table: "WF_RenewContractRequests");
        }
    }
}
