using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210523145403_UpdateReimbursementDocument")]
    public partial class UpdateReimbursementDocument : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The name states no change to WF_ReimbursementDocument, and nothing records one.
        }
    }
}
