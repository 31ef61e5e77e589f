/*
 * Adds a non-nullable integer column VacationTypeCount to WF_VacationRequest when applied, and
 * removes it again when rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

#nullable disable
namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20220228100531_UpdateStaffReplacement")]
    public partial class UpdateStaffReplacement : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default of 0 gives every existing row a value, which a non-nullable column
            // needs.
            migrationBuilder.AddColumn<int>(
                name: "VacationTypeCount",
                table: "WF_VacationRequest",
                type: "int",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses its stored counts, and reapplying Up brings the rows back
            // as 0.
            migrationBuilder.DropColumn(
                name: "VacationTypeCount",
                table: "WF_VacationRequest");
        }
    }
}
