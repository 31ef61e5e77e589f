using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094322_updateJobOfferRequest")]
    public partial class updateJobOfferRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The name states no change to WF_JobOfferRequest, and nothing records one.
        }
    }
}
