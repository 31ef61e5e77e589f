/*
 * An Entity Framework Core migration for WorkflowContext that drops the AssignmentStatusCode
 * column from WF_AssignmentRequests on upgrade and re-creates it on rollback.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240416084707_updateAssignmentRequestRemoveAssignmentStatus")]
    public partial class updateAssignmentRequestRemoveAssignmentStatus : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its stored values, so a later rollback cannot bring
            // them back.
            migrationBuilder.DropColumn(
                name: "AssignmentStatusCode",
                table: "WF_AssignmentRequests");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column is re-added as non-nullable, so each existing row gets the default 0
            // rather than its former value.
            migrationBuilder.AddColumn<byte>(
                name: "AssignmentStatusCode",
                table: "WF_AssignmentRequests",
                type: "tinyint",
                nullable: false,
                defaultValue: (byte)0);
        }
    }
}
