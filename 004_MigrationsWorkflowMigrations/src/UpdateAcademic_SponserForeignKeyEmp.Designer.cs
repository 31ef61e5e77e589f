using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210803114717_UpdateAcademic_SponserForeignKeyEmp")]
    public partial class UpdateAcademic_SponserForeignKeyEmp : Migration
    {
    }
}
