using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241001065024_UpdateMonthlyEffectTypeHaveDiffTrack")]
    public partial class UpdateMonthlyEffectTypeHaveDiffTrack : Migration
    {
    }
}
