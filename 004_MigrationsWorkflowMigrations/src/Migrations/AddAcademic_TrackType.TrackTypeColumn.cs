/*
 * Adds a nullable string TrackType column to the Academic table, and removes it again when the
 * migration is rolled back.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class AddAcademic_TrackType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing Academic rows get null and need no default
            // value.
            migrationBuilder.AddColumn<string>(
                name: "TrackType",
                table: "Academic",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes any TrackType values stored since Up ran.
            migrationBuilder.DropColumn(
                name: "TrackType",
                table: "Academic");
        }
    }
}
