using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210629101116_AddScriptToSetInstituteCodeIdentity")]
    public partial class AddScriptToSetInstituteCodeIdentity : Migration
    {
    }
}
