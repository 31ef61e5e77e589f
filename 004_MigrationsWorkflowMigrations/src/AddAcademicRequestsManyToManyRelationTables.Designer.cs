using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.Workflow;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210208094005_AddAcademicRequestsManyToManyRelationTables")]
    public partial class AddAcademicRequestsManyToManyRelationTables : Migration
    {
    }
}
