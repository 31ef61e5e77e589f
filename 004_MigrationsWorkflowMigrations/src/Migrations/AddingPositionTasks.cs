using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240108124442_AddingPositionTasks")]
    public partial class AddingPositionTasks : Migration
    {
        /// <summary>
        /// Both name columns are nullable nvarchar(max), so a task may have no name in either
        /// language.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The columns the finger-area queries read from PositionTasks.
            migrationBuilder.CreateTable(
                name: "PositionTasks",
                schema: "dbo",
                columns: table => new
                {
                    PositionTasksCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    TaskName = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    TaskArabicName = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // The identity key starts at 1 and steps by 1, so inserts must not supply a
                    // code.
                    table.PrimaryKey("PK_PositionTasks", x => x.PositionTasksCode);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This uses the same dbo schema that Up created the table in.
            migrationBuilder.DropTable(
                name: "PositionTasks",
                schema: "dbo");
        }
    }
}
