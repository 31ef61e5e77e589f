/*
 * Entity Framework Core migration that links each Academic_Sponsers row's ProjectPI to an
 * employee. Up indexes ProjectPI and then adds a foreign key to Employees.EmployeeCode. Down
 * removes both again in reverse order.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210803114717_UpdateAcademic_SponserForeignKeyEmp")]
    public partial class UpdateAcademic_SponserForeignKeyEmp : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The index is created before the foreign key so that lookups on ProjectPI are
            // indexed.
            migrationBuilder.CreateIndex(
                name: "IX_Academic_Sponsers_ProjectPI",
                table: "Academic_Sponsers",
                column: "ProjectPI");

            // With Restrict, deleting an employee whose EmployeeCode still appears in any
            // sponsor's ProjectPI is refused.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_Sponsers_Employees_ProjectPI",
                table: "Academic_Sponsers",
                column: "ProjectPI",
                principalTable: "Employees",
                principalColumn: "EmployeeCode",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first, reversing Up, so the index is no longer tied to a
            // foreign key when it is removed.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_Sponsers_Employees_ProjectPI",
                table: "Academic_Sponsers");

            migrationBuilder.DropIndex(
                name: "IX_Academic_Sponsers_ProjectPI",
                table: "Academic_Sponsers");
        }
    }
}
