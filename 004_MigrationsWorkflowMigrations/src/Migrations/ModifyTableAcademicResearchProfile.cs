/*
 * Removes three integer columns from the Academic_ResearchProfile table when applied, and adds
 * them back as nullable int columns when rolled back.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210207115405_ModifyTableAcademicResearchProfile")]
    public partial class ModifyTableAcademicResearchProfile : Migration
    {
        /// <summary>
        /// Dropping these columns deletes the values they held, and rolling back with Down does not
        /// bring that data back.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "TotalImpactTactors",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropColumn(
                name: "TotalNoOfPublishedConferences",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropColumn(
                name: "TotalNoOfPublishedJournals",
                table: "Academic_ResearchProfile");
        }

        /// <summary>
        /// Reverses Up by re-adding the same three columns. They come back nullable, so rows that
        /// already exist get NULL and no default value is needed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(
                name: "TotalImpactTactors",
                table: "Academic_ResearchProfile",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TotalNoOfPublishedConferences",
                table: "Academic_ResearchProfile",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TotalNoOfPublishedJournals",
                table: "Academic_ResearchProfile",
                type: "int",
                nullable: true);
        }
    }
}
