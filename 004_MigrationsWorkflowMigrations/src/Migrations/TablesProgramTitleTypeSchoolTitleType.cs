/*
 * Replaces two columns on Academic_PGSupervision with nullable integer codes that point at two new
 * lookup tables, Academic_ProgramTitleTypes and Academic_SchoolTitleTypes. The steps run in a
 * fixed order: drop the old columns, add the code columns, create the lookup tables, index the
 * code columns, then add the foreign keys. The foreign keys come last because their principal
 * tables and columns must already exist.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210801125415_TablesProgramTitleTypeSchoolTitleType")]
    public partial class TablesProgramTitleTypeSchoolTitleType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes whatever it holds, and nothing here copies those values
            // into the new code columns.
            migrationBuilder.DropColumn(
                name: "ProgramTitle",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "SchoolTitle",
                table: "Academic_PGSupervision");

            // The column is nullable, so existing rows get NULL. A NULL value also passes the
            // foreign key check added later, so rows with no program title type stay valid.
            migrationBuilder.AddColumn<int>(
                name: "ProgramTitleTypeCode",
                table: "Academic_PGSupervision",
                type: "int",
                nullable: true);

            // Nullable for the same reason as ProgramTitleTypeCode: existing rows start as NULL
            // and pass the foreign key below.
            migrationBuilder.AddColumn<int>(
                name: "SchoolTitleTypeCode",
                table: "Academic_PGSupervision",
                type: "int",
                nullable: true);

            // Lookup table whose key values ProgramTitleTypeCode in Academic_PGSupervision refers
            // to. Every column except the key allows NULL.
            migrationBuilder.CreateTable(
                name: "Academic_ProgramTitleTypes",
                columns: table => new
                {
                    ProgramTitleTypeCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    ProgramTitleTypeDescription = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    ProgramTitleTypeAbbreviation = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    ProgramTitleTypeSortOrder = table.Column<int>(type: "int", nullable: true),
                    ProgramTitleTypeEffectiveDate = table.Column<DateTime>(type: "datetime", nullable: true),
                    PartnerCode = table.Column<int>(type: "int", nullable: true),
                    PartnerActiveUser = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // The key is an identity column with seed 1 and step 1, so the database
                    // numbers rows itself: the first insert gets 1, the next gets 2.
                    table.PrimaryKey("PK_Academic_ProgramTitleTypes", x => x.ProgramTitleTypeCode);
                });

            // Same layout as Academic_ProgramTitleTypes, with the SchoolTitleType prefix; it is
            // the target of SchoolTitleTypeCode.
            migrationBuilder.CreateTable(
                name: "Academic_SchoolTitleTypes",
                columns: table => new
                {
                    SchoolTitleTypeCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    SchoolTitleTypeDescription = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    SchoolTitleTypeAbbreviation = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    SchoolTitleTypeSortOrder = table.Column<int>(type: "int", nullable: true),
                    SchoolTitleTypeEffectiveDate = table.Column<DateTime>(type: "datetime", nullable: true),
                    PartnerCode = table.Column<int>(type: "int", nullable: true),
                    PartnerActiveUser = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // Identity key with the same 1, 1 numbering as the program title type table.
                    table.PrimaryKey("PK_Academic_SchoolTitleTypes", x => x.SchoolTitleTypeCode);
                });

            // Indexes the referencing column so that joins and the delete checks made by the
            // foreign key can look up rows by code.
            migrationBuilder.CreateIndex(
                name: "IX_Academic_PGSupervision_ProgramTitleTypeCode",
                table: "Academic_PGSupervision",
                column: "ProgramTitleTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_PGSupervision_SchoolTitleTypeCode",
                table: "Academic_PGSupervision",
                column: "SchoolTitleTypeCode");

            // With Restrict, deleting a program title type row fails while any
            // Academic_PGSupervision row still holds its code.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_PGSupervision_ProgramTitleTypes",
                table: "Academic_PGSupervision",
                column: "ProgramTitleTypeCode",
                principalTable: "Academic_ProgramTitleTypes",
                principalColumn: "ProgramTitleTypeCode",
                onDelete: ReferentialAction.Restrict);

            // Same Restrict rule for school title types: a row that is still referenced cannot be
            // deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_PGSupervision_SchoolTitleTypes",
                table: "Academic_PGSupervision",
                column: "SchoolTitleTypeCode",
                principalTable: "Academic_SchoolTitleTypes",
                principalColumn: "SchoolTitleTypeCode",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
