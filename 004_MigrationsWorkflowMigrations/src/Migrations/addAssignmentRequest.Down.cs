using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Migrations.Workflow.Migrations
{
    public partial class addAssignmentRequest : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Later migrations such as UpdateWF_AssignmentRequest alter this table, so they are
            // reverted before this drop.
            migrationBuilder.DropTable(
                name: "WF_AssignmentRequests");
        }
    }
}
