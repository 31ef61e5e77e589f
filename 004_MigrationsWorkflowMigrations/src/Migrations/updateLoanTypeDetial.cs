using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240911070628_updateLoanTypeDetial")]
    public partial class updateLoanTypeDetial : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No loan table is named anywhere, so the change is not known.
        }
    }
}
