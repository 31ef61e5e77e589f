/*
 * An Entity Framework Core migration for the workflow context that adds three nullable columns to
 * WF_RenewContractRequests, holding a code and a date range for an old contract. Down removes
 * those same columns again.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231218091002_addOldContractDataToRenewContract")]
    public partial class addOldContractDataToRenewContract : Migration
    {
        /// <summary>
        /// The columns are nullable, so rows that already exist get NULL and no default value is
        /// needed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A byte maps to SQL tinyint, so the code is limited to 0 through 255.
            migrationBuilder.AddColumn<byte>(name: "OldContractCode", nullable: true, type: "tinyint", table: "WF_RenewContractRequests");

            migrationBuilder.AddColumn<DateTime>(name: "OldContractFromDate", nullable: true, type: "datetime", table: "WF_RenewContractRequests");

            migrationBuilder.AddColumn<DateTime>(name: "OldContractToDate", nullable: true, type: "datetime", table: "WF_RenewContractRequests");
        }

        /// <summary>
        /// Dropping the columns deletes any values stored in them, so rolling back loses that data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn( name: "OldContractCode", table: "WF_RenewContractRequests");

            migrationBuilder.DropColumn(name: "OldContractFromDate", table: "WF_RenewContractRequests");

            migrationBuilder.DropColumn(name: "OldContractToDate", table: "WF_RenewContractRequests");
        }
    }
}
