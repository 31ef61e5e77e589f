using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20211201074311_AddConslidatedPurchasesRequestsTables")]
    public partial class AddConslidatedPurchasesRequestsTables : Migration
    {
        
    }
}
