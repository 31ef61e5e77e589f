using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20230712095559_addSecToJobOffer")]

    public partial class addSecToJobOffer : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // "Sec" is spelled out nowhere, so the column it adds to WF_JobOfferRequest is not known.
        }
    }
}
