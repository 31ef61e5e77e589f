using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210207101522_ModifyTableAcademicCurrencyCodeRealations")]
    public partial class ModifyTableAcademicCurrencyCodeRealations : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No table is named and no Academic currency relation is recorded: the change is unknown.
        }
    }
}
