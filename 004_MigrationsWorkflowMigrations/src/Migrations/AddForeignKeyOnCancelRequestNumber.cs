/*
 * An Entity Framework Core migration that makes CancelRequestNumber on WF_MasterRequests a
 * self-referencing foreign key to MasterRequestCode, backed by a filtered unique index; Down
 * undoes Up in reverse order.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210209120922_AddForeignKeyOnCancelRequestNumber")]
    public partial class AddForeignKeyOnCancelRequestNumber : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The filter limits uniqueness to non-null values, so many rows may have no cancel
            // request, but two rows cannot point at the same one.
            migrationBuilder.CreateIndex(
                name: "IX_WF_MasterRequests_CancelRequestNumber",
                table: "WF_MasterRequests",
                column: "CancelRequestNumber",
                unique: true,
                filter: "[CancelRequestNumber] IS NOT NULL");

            // Restrict makes deleting a master request fail while another row's
            // CancelRequestNumber still references it.
            migrationBuilder.AddForeignKey(
                name: "FK_WF_MasterRequests_WF_MasterRequests_CancelRequestNumber",
                table: "WF_MasterRequests",
                column: "CancelRequestNumber",
                principalTable: "WF_MasterRequests",
                principalColumn: "MasterRequestCode",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key is dropped before the index, the reverse of the order Up created
            // them in.
            migrationBuilder.DropForeignKey(
                name: "FK_WF_MasterRequests_WF_MasterRequests_CancelRequestNumber",
                table: "WF_MasterRequests");

            migrationBuilder.DropIndex(
                name: "IX_WF_MasterRequests_CancelRequestNumber",
                table: "WF_MasterRequests");
        }
    }
}
