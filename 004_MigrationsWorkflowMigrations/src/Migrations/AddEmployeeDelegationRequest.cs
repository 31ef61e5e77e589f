/*
 * Adds a workflow table that links each master request to an employee delegation, and removes it
 * again. Up creates the table with its key, two foreign keys and an index on the delegation
 * column; Down drops the table.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231024100633_AddEmployeeDelegationRequest")]
    public partial class AddEmployeeDelegationRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "WF_EmployeeDelegationRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    DelegationId = table.Column<int>(type: "int", nullable: false),
                },
                constraints: table =>
                {
                    // The key is MasterRequestCode alone, so a master request can link to at most
                    // one delegation, while one delegation may be linked by many requests.
                    table.PrimaryKey("PK_WF_EmployeeDelegationRequest", x => x.MasterRequestCode);
                    // Restrict blocks deleting a delegation or master request while a row here
                    // still references it.
                    table.ForeignKey(
                        name: "FK_WF_EmployeeDelegationRequest_WF_EmpDelegation",
                        column: x => x.DelegationId,
                        principalTable: "Emp_Delegation",
                        principalColumn: "DelegationId",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_WF_EmployeeDelegationRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // The primary key already indexes MasterRequestCode, so only DelegationId gets its own
            // index for lookups by delegation.
            migrationBuilder.CreateIndex(
                name: "IX_WF_EmployeeDelegationRequest_DelegationId",
                table: "WF_EmployeeDelegationRequest",
                column: "DelegationId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its keys and index, so Down needs no other steps.
            migrationBuilder.DropTable(
                name: "WF_EmployeeDelegationRequest");
        }
    }
}
