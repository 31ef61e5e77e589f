using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210602103929_updateReimbursementRequest")]

    public partial class updateReimbursementRequest : Migration
    {
        /// <summary>
        /// SQL Server rejects member numbers longer than 50 characters on insert or update.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The request e-mail reads MemberNumber from this table, and no other migration adds it.
            migrationBuilder.AddColumn<string>(
                name: "MemberNumber",
                table: "WF_ReimbursementRequest",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses every stored member number, and running Up again does not
            // restore them.
            migrationBuilder.DropColumn(
                name: "MemberNumber",
                table: "WF_ReimbursementRequest");
        }
    }
}
