/*
 * Entity Framework Core schema migration for the workflow context: Up adds a nullable integer
 * PurchasesQuotationCode column to WF_ConslidatedPurchasesRequests, and Down drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20211206151553_AddMasterRequestNo")]
    public partial class AddMasterRequestNo : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows need no default value and simply hold NULL.
            migrationBuilder.AddColumn<int>(
                name: "PurchasesQuotationCode",
                table: "WF_ConslidatedPurchasesRequests",
                type: "int",
                nullable: true);
        }
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Undoes Up; any values already stored in the column are lost.
            migrationBuilder.DropColumn(
                name: "PurchasesQuotationCode",
                table: "WF_ConslidatedPurchasesRequests");
        }
    }
}
