/*
 * Changes the primary key of WF_TargetRequest: Up replaces it with a new auto-numbered
 * TargetRequestCode column and indexes MasterRequestCode, and Down restores the key on
 * MasterRequestCode.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20220725143248_UpdateTargetRequest")]
    public partial class UpdateTargetRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old key is dropped first because a table holds only one primary key.
            migrationBuilder.DropPrimaryKey(
                name: "PK_WF_TargetRequest",
                table: "WF_TargetRequest");

            // Identity (seed 1, step 1) lets SQL Server number the rows so this column can be the
            // key.
            migrationBuilder.AddColumn<int>(
                name: "TargetRequestCode",
                table: "WF_TargetRequest",
                type: "int",
                nullable: false,
                defaultValue: 0)
                .Annotation("SqlServer:Identity", "1, 1");

            migrationBuilder.AddPrimaryKey(
                name: "PK_WF_TargetRequest",
                table: "WF_TargetRequest",
                column: "TargetRequestCode");

            // Keeps MasterRequestCode lookups indexed; the index is not unique, so rows may share
            // a value.
            migrationBuilder.CreateIndex(
                name: "IX_WF_TargetRequest_MasterRequestCode",
                table: "WF_TargetRequest",
                column: "MasterRequestCode");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key must go before the column it covers can be dropped.
            migrationBuilder.DropPrimaryKey(
                name: "PK_WF_TargetRequest",
                table: "WF_TargetRequest");

            migrationBuilder.DropIndex(
                name: "IX_WF_TargetRequest_MasterRequestCode",
                table: "WF_TargetRequest");

            migrationBuilder.DropColumn(
                name: "TargetRequestCode",
                table: "WF_TargetRequest");

            // Succeeds only if MasterRequestCode values are unique and non-null.
            migrationBuilder.AddPrimaryKey(
                name: "PK_WF_TargetRequest",
                table: "WF_TargetRequest",
                column: "MasterRequestCode");
        }
    }
}
