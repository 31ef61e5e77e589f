using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240407114007_UpdateWF_AssignmentRequest")]
    public partial class UpdateWF_AssignmentRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both columns must exist before the update SQL below runs, because that SQL writes
            // into them.
            migrationBuilder.AddColumn<string>(
                name: "Notes",
                table: "WF_AssignmentRequests",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "Arabic_Notes",
                table: "WF_AssignmentRequests",
                type: "nvarchar(max)",
                nullable: true);

            // Fills both new columns from the master request's notes.
            migrationBuilder.Sql(InsertQuery.UpdateQueryNotesAssignmentRequests());
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down runs no SQL, so only these columns and the notes copied into them go away.
            migrationBuilder.DropColumn(
                name: "Notes",
                table: "WF_AssignmentRequests");

            migrationBuilder.DropColumn(
                name: "Arabic_Notes",
                table: "WF_AssignmentRequests");
        }
    }
}
