/*
 * Entity Framework Core migration that adds a required LetterAuthorityArabic_Name column to
 * WF_IntroductionletterRequest, fills it by SQL, and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;

namespace Migrations.Workflow.Migrations
{
    public partial class UpdateIntroletterAddAuthorityArabic_Name : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows get the single-space default, because a non-nullable column needs one.
            migrationBuilder.AddColumn<string>(
             name: "LetterAuthorityArabic_Name",
             table: "WF_IntroductionletterRequest",
             type: "nvarchar(150)",
             maxLength: 150,
             nullable: false,
             defaultValue: " ");
            // Runs after AddColumn, so the column already exists.
            migrationBuilder.Sql(InsertQuery.UpdateQueryIntroletterReqAuthorityArabic()); 
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Values written by Up are lost.
            migrationBuilder.DropColumn(
                name: "LetterAuthorityArabic_Name",
                table: "WF_IntroductionletterRequest");
        }
    }
}
