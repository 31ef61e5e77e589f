/*
 * An Entity Framework Core migration that removes the SPD.AssignmentStatuses lookup table and the
 * SPD.AssignmentRequests column that pointed at it. Up removes dependents first, then the table,
 * then the column; Down rebuilds them in the reverse order.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations {
    public partial class updateAssignmentRequestRemoveAssignmentStatus : Migration {
        protected override void Up(MigrationBuilder migrationBuilder) {
            // Both foreign keys into the status table must be dropped before DropTable, because
            // SQL Server refuses to drop a table that a constraint still references.
            migrationBuilder.DropForeignKey(
                name: "FK_SPD.AssignmentRequests_SPD.AssignmentStatuses_AssignmentStatusID",
                table: "SPD.AssignmentRequests");

            migrationBuilder.DropForeignKey(
                name: "FK_ToDo_AssignmentStatuses",
                table: "ToDo.AssignmentRequests");

            migrationBuilder.DropTable(
                name: "SPD.AssignmentStatuses");

            // The index must be dropped before its column, since SQL Server will not drop a column
            // an index depends on.
            migrationBuilder.DropIndex(
                name: "IX_SPD.AssignmentRequests_AssignmentStatusID",
                table: "SPD.AssignmentRequests");

            migrationBuilder.DropColumn(
                name: "AssignmentStatusID",
                table: "SPD.AssignmentRequests");
        }

        protected override void Down(MigrationBuilder migrationBuilder) {
            // The table is recreated with only its key column, so rows removed by Up do not come
            // back.
            migrationBuilder.CreateTable(
                name: "SPD.AssignmentStatuses",
                columns: table => new {
                    AssignmentStatusID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1")
                },
                constraints: table => {
                    table.PrimaryKey("PK_SPD.AssignmentStatuses", x => x.AssignmentStatusID);
                });

            // Nullable, so existing request rows can take the column without a value.
            migrationBuilder.AddColumn<int>(
                name: "AssignmentStatusID",
                table: "SPD.AssignmentRequests",
                type: "int",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_SPD.AssignmentRequests_AssignmentStatusID",
                table: "SPD.AssignmentRequests",
                column: "AssignmentStatusID");

            migrationBuilder.AddForeignKey(
                name: "FK_SPD.AssignmentRequests_SPD.AssignmentStatuses_AssignmentStatusID",
                table: "SPD.AssignmentRequests",
                column: "AssignmentStatusID",
                principalTable: "SPD.AssignmentStatuses",
                principalColumn: "AssignmentStatusID");

            migrationBuilder.AddForeignKey(
                name: "FK_ToDo_AssignmentStatuses",
                table: "ToDo.AssignmentRequests",
                column: "AssignmentStatusID",
                principalTable: "SPD.AssignmentStatuses",
                principalColumn: "AssignmentStatusID",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
