using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210519090730_UpdateIntroductionletterRequest")]
    public partial class UpdateIntroductionletterRequest : Migration
    {
    }
}
