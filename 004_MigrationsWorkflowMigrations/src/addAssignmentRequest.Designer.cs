using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Helpers;
using DEL.Enities.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using MigartionLibrary.General;

namespace Migrations.Workflow.Migrations
{
    public partial class addAssignmentRequest : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "WF_AssignmentRequests");
        }
    }
}
