/*
 * Adds the schema for consolidating purchase requests. Up adds an optional link column on
 * WF_PurchasesRequests, creates a header table and a detail table, and indexes both link columns.
 * It adds the foreign key from purchase requests only at the end, once its principal table exists.
 * Down undoes these steps in reverse dependency order, so no constraint still points at a table
 * being dropped. All foreign keys use Restrict, so a referenced row cannot be deleted while other
 * rows point at it.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20211201074311_AddConslidatedPurchasesRequestsTables")]
    public partial class AddConslidatedPurchasesRequestsTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable so existing purchase request rows stay valid without a value;
            // a null means the request belongs to no consolidation.
            migrationBuilder.AddColumn<int>(
                name: "ConslidatedPurchasesRequestCode",
                table: "WF_PurchasesRequests",
                type: "int",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "WF_ConslidatedPurchasesRequests",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    Date = table.Column<DateTime>(type: "date", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the master request code itself, which is also a foreign key to
                    // WF_MasterRequests. So each master request has at most one consolidated row,
                    // and that row cannot exist without its master request.
                    table.PrimaryKey("PK_WF_ConslidatedPurchasesRequests", x => x.MasterRequestCode);
                    table.ForeignKey(
                        name: "FK_WF_ConslidatedPurchasesRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            migrationBuilder.CreateTable(
                name: "WF_ConslidatedPurchasesRequestDetails",
                columns: table => new
                {
                    ConslidatedPurchasesRequestDetailCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    ConslidatedPurchasesRequestCode = table.Column<int>(type: "int", nullable: false),
                    ProductCode = table.Column<int>(type: "int", nullable: false),
                    UnitCode = table.Column<int>(type: "int", nullable: false),
                    Amount = table.Column<decimal>(type: "decimal(18,2)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_ConslidatedPurchasesRequestDetails", x => x.ConslidatedPurchasesRequestDetailCode);
                    table.ForeignKey(
                        name: "FK_WF_ConslidatedPurchasesRequestDetail_WF_PurchasesRequests",
                        column: x => x.ConslidatedPurchasesRequestCode,
                        principalTable: "WF_ConslidatedPurchasesRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes on both link columns support looking up rows by consolidation.
            migrationBuilder.CreateIndex(
                name: "IX_WF_PurchasesRequests_ConslidatedPurchasesRequestCode",
                table: "WF_PurchasesRequests",
                column: "ConslidatedPurchasesRequestCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ConslidatedPurchasesRequestDetails_ConslidatedPurchasesRequestCode",
                table: "WF_ConslidatedPurchasesRequestDetails",
                column: "ConslidatedPurchasesRequestCode");

            // This is added last because WF_ConslidatedPurchasesRequests exists only after the
            // CreateTable call above.
            migrationBuilder.AddForeignKey(
                name: "FK_WF_PurchasesRequest_WF_ConslidatedPurchasesRequests",
                table: "WF_PurchasesRequests",
                column: "ConslidatedPurchasesRequestCode",
                principalTable: "WF_ConslidatedPurchasesRequests",
                principalColumn: "MasterRequestCode",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This is dropped first because it still references WF_ConslidatedPurchasesRequests,
            // which cannot be dropped while referenced.
            migrationBuilder.DropForeignKey(
                name: "FK_WF_PurchasesRequest_WF_ConslidatedPurchasesRequests",
                table: "WF_PurchasesRequests");

            // Details are dropped before their header table, since their foreign key references
            // it.
            migrationBuilder.DropTable(
                name: "WF_ConslidatedPurchasesRequestDetails");

            migrationBuilder.DropTable(
                name: "WF_ConslidatedPurchasesRequests");

            // The index is removed before the column it covers is dropped.
            migrationBuilder.DropIndex(
                name: "IX_WF_PurchasesRequests_ConslidatedPurchasesRequestCode",
                table: "WF_PurchasesRequests");

            migrationBuilder.DropColumn(
                name: "ConslidatedPurchasesRequestCode",
                table: "WF_PurchasesRequests");
        }
    }
}
