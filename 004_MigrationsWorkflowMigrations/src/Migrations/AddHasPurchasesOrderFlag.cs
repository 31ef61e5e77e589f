/*
 * Migration for the workflow context that swaps a nullable integer quotation code column on the
 * consolidated purchases requests table for a non-null boolean purchase-order flag, and swaps it
 * back on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20211212121804_AddHasPurchasesOrderFlag")]
    public partial class AddHasPurchasesOrderFlag : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn("PurchasesQuotationCode", "WF_ConslidatedPurchasesRequests");

            // Existing rows receive false, because a non-nullable column needs a value for every
            // row.
            migrationBuilder.AddColumn<bool>("HasPurchasesOrder", "WF_ConslidatedPurchasesRequests", "bit", nullable: false, defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn("HasPurchasesOrder", "WF_ConslidatedPurchasesRequests");

            // Re-added as nullable, so rolled-back rows hold null; the codes dropped in Up are not
            // recovered.
            migrationBuilder.AddColumn<int>("PurchasesQuotationCode", "WF_ConslidatedPurchasesRequests", "int", nullable: true);
        }
    }
}
