/*
 * An EF Core schema migration for the workflow context that adds three nullable integer columns to
 * Academic_ResearchProfile and ties TrackTypeCode to Academic_TrackType through an index and a
 * foreign key. Up creates the columns before the index and constraint that use them, and Down
 * removes these in reverse order.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210606083530_UpdateResearchProfileTrackType")]
    public partial class UpdateResearchProfileTrackType : Migration
    {
        /// <summary>
        /// The new columns are nullable, so existing rows need no default value and stay null until
        /// set.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_ResearchProfile",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_ResearchProfile",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_ResearchProfile",
                type: "int",
                nullable: true);

            // The index on TrackTypeCode supports joins to Academic_TrackType and checks against
            // the foreign key below.
            migrationBuilder.CreateIndex(
                name: "IX_Academic_ResearchProfile_TrackTypeCode",
                table: "Academic_ResearchProfile",
                column: "TrackTypeCode");

            // Restrict makes deleting a track type that a profile still references fail. A null
            // TrackTypeCode is still allowed.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_ResearchProfile_AcademicTrackType",
                table: "Academic_ResearchProfile",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// The foreign key must be dropped before the index and the column it depends on.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_ResearchProfile_AcademicTrackType",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropIndex(
                name: "IX_Academic_ResearchProfile_TrackTypeCode",
                table: "Academic_ResearchProfile");

            // Dropping these columns discards any values stored in them.
            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_ResearchProfile");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_ResearchProfile");
        }
    }
}
