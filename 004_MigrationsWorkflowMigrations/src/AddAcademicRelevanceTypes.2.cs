using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210328144919_AddAcademicRelevanceTypes")]
    public partial class AddAcademicRelevanceTypes : Migration
    {
    }
}
