using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210209091629_AddFK_Academic_CoExtraCurricularActivities_SemesterCodes")]
    public partial class AddFK_Academic_CoExtraCurricularActivities_SemesterCodes : Migration
    {
    }
}
