/*
 * Entity Framework Core migration that adds an optional TaskCode text column to dbo.PositionTasks
 * and removes it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20240715100347_UpdatePositionTasksTaskCode")]
    public partial class UpdatePositionTasksTaskCode : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows need no default value, and it holds up to
            // 100 Unicode characters.
            migrationBuilder.AddColumn<string>(
            name: "TaskCode",
                table: "PositionTasks",
                type: "nvarchar(100)",
                maxLength: 100,
                schema: "dbo",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any TaskCode values stored since Up ran.
            migrationBuilder.DropColumn(
                name: "TaskCode",
                table: "PositionTasks",
                schema: "dbo");
        }
    }
}
