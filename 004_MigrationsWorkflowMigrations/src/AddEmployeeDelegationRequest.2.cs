using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
#nullable disable


namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231024100633_AddEmployeeDelegationRequest")]
    public partial class AddEmployeeDelegationRequest : Migration
    {
    }
}
