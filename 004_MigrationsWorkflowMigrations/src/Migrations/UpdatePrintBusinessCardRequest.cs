using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094323_UpdatePrintBusinessCardRequest")]
    public partial class UpdatePrintBusinessCardRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The name states no change to WF_PrintBusinessCardRequest, and nothing records one.
        }
    }
}
