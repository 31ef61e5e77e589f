/*
 * Adds two nullable tinyint code columns to the WF_TransferRequest table when applied and drops
 * them when reverted, so the two methods mirror each other column for column.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241001101939_ModifyTransferRequestAddGeneralType")]
    public partial class ModifyTransferRequestAddGeneralType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows simply get NULL and no default value
            // is needed; tinyint maps to byte, holding 0 to 255.
            migrationBuilder.AddColumn<byte>(
                name: "NewGeneralTypeCode",
                table: "WF_TransferRequest",
                type: "tinyint",
                nullable: true);
            migrationBuilder.AddColumn<byte>(
                name: "OldGeneralTypeCode",
                table: "WF_TransferRequest",
                type: "tinyint",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any values stored in them, so reverting loses that
            // data.
            migrationBuilder.DropColumn(
                name: "NewGeneralTypeCode",
                table: "WF_TransferRequest");
            migrationBuilder.DropColumn(
                name: "OldGeneralTypeCode",
                table: "WF_TransferRequest");
        }
    }
}
