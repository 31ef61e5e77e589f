using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210425113710_NewSectionDepartRequest")]
    public partial class NewSectionDepartRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No table is named (the next migration creates the request table): the change is unknown.
        }
    }
}
