/*
 * Entity Framework Core migration for WorkflowContext that reshapes the
 * WF_IntroductionletterRequest table. Up renames the letterTypeCode column and its index to
 * PascalCase, then turns LetterAuthorityName from an int into a required nvarchar(150). Down
 * undoes each step in the same order.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210519090730_UpdateIntroductionletterRequest")]
    public partial class UpdateIntroductionletterRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "letterTypeCode",
                table: "WF_IntroductionletterRequest",
                newName: "LetterTypeCode");

            // The index name embeds the column name, so it is renamed to match the column's new
            // casing.
            migrationBuilder.RenameIndex(
                name: "IX_WF_IntroductionletterRequest_letterTypeCode",
                table: "WF_IntroductionletterRequest",
                newName: "IX_WF_IntroductionletterRequest_LetterTypeCode");

            // The column stays non-nullable through the type change, and string values are capped
            // at 150 characters.
            migrationBuilder.AlterColumn<string>(
                name: "LetterAuthorityName",
                table: "WF_IntroductionletterRequest",
                type: "nvarchar(150)",
                maxLength: 150,
                nullable: false,
                oldClrType: typeof(int),
                oldType: "int");
        }

        /// <summary>
        /// Each step here restores exactly the name, type or length that the matching step in Up
        /// replaced.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "LetterTypeCode",
                table: "WF_IntroductionletterRequest",
                newName: "letterTypeCode");

            migrationBuilder.RenameIndex(
                name: "IX_WF_IntroductionletterRequest_LetterTypeCode",
                table: "WF_IntroductionletterRequest",
                newName: "IX_WF_IntroductionletterRequest_letterTypeCode");

            // Going back to int requires every stored LetterAuthorityName value to be convertible
            // to an integer.
            migrationBuilder.AlterColumn<int>(
                name: "LetterAuthorityName",
                table: "WF_IntroductionletterRequest",
                type: "int",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(150)",
                oldMaxLength: 150);
        }
    }
}
