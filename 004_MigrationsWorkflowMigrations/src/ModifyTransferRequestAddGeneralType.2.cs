using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241001101939_ModifyTransferRequestAddGeneralType")]
    public partial class ModifyTransferRequestAddGeneralType : Migration
    {
    }
}
