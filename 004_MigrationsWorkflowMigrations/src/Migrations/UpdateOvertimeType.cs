using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240805140431_UpdateOvertimeType")]
    public partial class UpdateOvertimeType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The name states no change to OvertimeType, and nothing records one.
        }
    }
}
