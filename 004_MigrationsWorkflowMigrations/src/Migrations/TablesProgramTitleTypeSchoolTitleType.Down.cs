/*
 * Reverts this migration on Academic_PGSupervision by removing the two code columns that reference
 * the program and school title-type lookup tables, dropping those tables, and bringing back
 * free-text ProgramTitle and SchoolTitle columns.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{
    public partial class TablesProgramTitleTypeSchoolTitleType : Migration
    {

        protected override void Down(MigrationBuilder migrationBuilder)
        {

            // The foreign keys are dropped first because a table that other rows still reference
            // cannot be dropped.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_PGSupervision_ProgramTitleTypes",
                table: "Academic_PGSupervision");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_PGSupervision_SchoolTitleTypes",
                table: "Academic_PGSupervision");

            migrationBuilder.DropTable(
                name: "Academic_ProgramTitleTypes");

            migrationBuilder.DropTable(
                name: "Academic_SchoolTitleTypes");

            // These indexes live on Academic_PGSupervision, so dropping the lookup tables leaves
            // them in place.
            migrationBuilder.DropIndex(
                name: "IX_Academic_PGSupervision_ProgramTitleTypeCode",
                table: "Academic_PGSupervision");

            migrationBuilder.DropIndex(
                name: "IX_Academic_PGSupervision_SchoolTitleTypeCode",
                table: "Academic_PGSupervision");

             // Each index is dropped before its code column because a column that is still indexed
             // cannot be dropped.
             migrationBuilder.DropColumn(
                name: "ProgramTitleTypeCode",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "SchoolTitleTypeCode",
                table: "Academic_PGSupervision");

            // Nothing copies the old codes back, so existing rows get null in both restored
            // nullable columns.
            migrationBuilder.AddColumn<string>(
                name: "ProgramTitle",
                table: "Academic_PGSupervision",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "SchoolTitle",
                table: "Academic_PGSupervision",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true);
        }
    }
}
