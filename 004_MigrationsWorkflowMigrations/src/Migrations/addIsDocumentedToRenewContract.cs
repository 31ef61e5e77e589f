using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231225140157_addIsDocumentedToRenewContract")]
    public partial class addIsDocumentedToRenewContract : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Not nullable, so every existing renew contract request gets the default false when
            // the column is added.
            migrationBuilder.AddColumn<bool>(
                name: "IsDocumented",
                table: "WF_RenewContractRequests",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "IsDocumented",
                table: "WF_RenewContractRequests");
        }
    }
}
