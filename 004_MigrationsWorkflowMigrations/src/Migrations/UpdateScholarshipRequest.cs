/*
 * Schema migration for the WF_ScholarshipRequest table in the workflow context. Up swaps the
 * FacultyCode and Program columns for two nullable int code columns, indexes each one, and ties
 * them by foreign keys to the academic program-title and school-title lookup tables. Down undoes
 * this in reverse order: first the constraints and indexes, then the new columns, and finally the
 * old columns are restored. Neither direction copies values between the old and new columns.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20211128082501_UpdateScholarshipRequest")]
    public partial class UpdateScholarshipRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping FacultyCode and Program discards their stored values, and nothing later
            // maps them into the new code columns.
            migrationBuilder.DropColumn(
                name: "FacultyCode",
                table: "WF_ScholarshipRequest");

            migrationBuilder.DropColumn(
                name: "Program",
                table: "WF_ScholarshipRequest");

            // The new columns are nullable, so existing rows get NULL and still pass the foreign
            // keys added below without needing a matching lookup row.
            migrationBuilder.AddColumn<int>(
                name: "ProgramTitleTypeCode",
                table: "WF_ScholarshipRequest",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SchoolTitleTypeCode",
                table: "WF_ScholarshipRequest",
                type: "int",
                nullable: true);

            // Each foreign key column gets its own non-unique index, so many requests may share
            // one code.
            migrationBuilder.CreateIndex(
                name: "IX_WF_ScholarshipRequest_ProgramTitleTypeCode",
                table: "WF_ScholarshipRequest",
                column: "ProgramTitleTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ScholarshipRequest_SchoolTitleTypeCode",
                table: "WF_ScholarshipRequest",
                column: "SchoolTitleTypeCode");

            // Restrict makes deleting a lookup row fail while any request still references it,
            // instead of cascading or setting the column to NULL.
            migrationBuilder.AddForeignKey(
                name: "FK_ScholarshipRequest_ProgramTitleTypesCodes",
                table: "WF_ScholarshipRequest",
                column: "ProgramTitleTypeCode",
                principalTable: "Academic_ProgramTitleTypes",
                principalColumn: "ProgramTitleTypeCode",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_ScholarshipRequest_SchoolTitleTypes",
                table: "WF_ScholarshipRequest",
                column: "SchoolTitleTypeCode",
                principalTable: "Academic_SchoolTitleTypes",
                principalColumn: "SchoolTitleTypeCode",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Foreign keys and indexes are removed before their columns, since a column cannot be
            // dropped while constraints or indexes on it remain.
            migrationBuilder.DropForeignKey(
                name: "FK_ScholarshipRequest_ProgramTitleTypesCodes",
                table: "WF_ScholarshipRequest");

            migrationBuilder.DropForeignKey(
                name: "FK_ScholarshipRequest_SchoolTitleTypes",
                table: "WF_ScholarshipRequest");

            migrationBuilder.DropIndex(
                name: "IX_WF_ScholarshipRequest_ProgramTitleTypeCode",
                table: "WF_ScholarshipRequest");

            migrationBuilder.DropIndex(
                name: "IX_WF_ScholarshipRequest_SchoolTitleTypeCode",
                table: "WF_ScholarshipRequest");

            migrationBuilder.DropColumn(
                name: "ProgramTitleTypeCode",
                table: "WF_ScholarshipRequest");

            migrationBuilder.DropColumn(
                name: "SchoolTitleTypeCode",
                table: "WF_ScholarshipRequest");

            // FacultyCode returns as non-nullable with default 0, so every existing row gets 0
            // rather than its earlier value.
            migrationBuilder.AddColumn<int>(
                name: "FacultyCode",
                table: "WF_ScholarshipRequest",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Program returns as nullable nvarchar(500), so restored rows hold NULL.
            migrationBuilder.AddColumn<string>(
                name: "Program",
                table: "WF_ScholarshipRequest",
                type: "nvarchar(500)",
                maxLength: 500,
                nullable: true);
        }
    }
}
