/*
 * An EF Core migration for the workflow context: applying it drops the VacationTypeCount column
 * from WF_VacationRequest, and reverting it re-adds that column as a non-null int.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

#nullable disable


namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20220306091247_removeVacationTypeCount")]
    public partial class removeVacationTypeCount : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "VacationTypeCount",
                table: "WF_VacationRequest");
        }
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // On rollback, existing rows get 0, since the dropped values were not kept and a
            // non-null column needs a default.
            migrationBuilder.AddColumn<int>(
                name: "VacationTypeCount",
                table: "WF_VacationRequest",
                type: "int",
                nullable: false,
                defaultValue: 0);
        }
    }
}
