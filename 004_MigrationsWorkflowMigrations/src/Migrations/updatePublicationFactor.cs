/*
 * Adds a nullable float Factor column to Academic_Publications in Up and drops it in Down; only
 * the column's values are lost on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20211220071834_updatePublicationFactor")]
    public partial class updatePublicationFactor : Migration
    {
        /// <summary>
        /// Empty constructor; Up and Down live in another part of this partial class, attributes
        /// tie it to WorkflowContext.
        /// </summary>
        public updatePublicationFactor()
        {
        }

        /// <summary>
        /// Nullable, so existing publication rows get NULL and need no default value.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQL Server float with no precision is the 8-byte type, matching C# double.
            migrationBuilder.AddColumn<double>(
                name: "Factor",
                table: "Academic_Publications",
                type: "float",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards every stored factor; a later Up brings the column back empty.
            migrationBuilder.DropColumn(
                name: "Factor",
                table: "Academic_Publications");
        }
    }
}
