using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20211130090745_AddPurchasesRequestsTables")]
    public partial class AddPurchasesRequestsTables : Migration
    {
    }
}
