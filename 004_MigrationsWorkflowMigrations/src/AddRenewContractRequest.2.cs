using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(global::DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20230820082736_AddRenewContractRequest")]
    public partial class AddRenewContractRequest : Migration
    {
    }
}
