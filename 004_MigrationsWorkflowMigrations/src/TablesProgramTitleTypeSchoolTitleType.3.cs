namespace Migrations.Workflow.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20210801125415_TablesProgramTitleTypeSchoolTitleType")]
    public partial class TablesProgramTitleTypeSchoolTitleType : Migration
    {
    }
}
