/*
 * Replaces the EmployeeJob column on WF_AssignmentRequests with a PositionCode column that
 * references Positions.PositionCode. Up drops the old column, then adds, indexes and constrains
 * the new one. Down undoes these steps in reverse order.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240424084834_updateAssignmentRequestPositionCode")]
    public partial class updateAssignmentRequestPositionCode : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The EmployeeJob values are discarded here; nothing copies them into PositionCode.
            migrationBuilder.DropColumn(
                name: "EmployeeJob",
                table: "WF_AssignmentRequests");

            // Nullable, so existing rows can take the new column without a default value.
            migrationBuilder.AddColumn<string>(
                name: "PositionCode",
                table: "WF_AssignmentRequests",
                type: "nvarchar(30)",
                maxLength: 30,
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_WF_AssignmentRequests_PositionCode",
                table: "WF_AssignmentRequests",
                column: "PositionCode");

            // With Restrict, a Positions row that is still referenced here cannot be deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_AssignmentRequest_PositionCode",
                table: "WF_AssignmentRequests",
                column: "PositionCode",
                principalTable: "Positions",
                principalColumn: "PositionCode",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key has to go first, because the index and the column cannot be dropped
            // while the constraint still uses them.
            migrationBuilder.DropForeignKey(
                name: "FK_AssignmentRequest_PositionCode",
                table: "WF_AssignmentRequests");

            migrationBuilder.DropIndex(
                name: "IX_WF_AssignmentRequests_PositionCode",
                table: "WF_AssignmentRequests");

            migrationBuilder.DropColumn(
                name: "PositionCode",
                table: "WF_AssignmentRequests");

            migrationBuilder.AddColumn<string>(
                name: "EmployeeJob",
                table: "WF_AssignmentRequests",
                type: "nvarchar(250)",
                maxLength: 250,
                nullable: true);
        }
    }
}
