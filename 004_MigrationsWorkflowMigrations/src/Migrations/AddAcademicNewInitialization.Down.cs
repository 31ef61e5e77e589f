using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class AddAcademicNewInitialization : Migration
    {
        /// <summary>
        /// Undoes the migration by dropping its Academic tables. Every row in them is lost, since
        /// nothing is copied out first.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Order matters: a table can only be dropped once no remaining table has a foreign key
            // to it, or the drop fails. Keep any reordering consistent with that.
            migrationBuilder.DropTable(
                name: "Academic_CoExtraCurricularActivitiesLogistics");

            migrationBuilder.DropTable(
                name: "Academic_Committees");

            migrationBuilder.DropTable(
                name: "Academic_CoursesDoctors");

            migrationBuilder.DropTable(
                name: "Academic_GraduationProjects");

            migrationBuilder.DropTable(
                name: "Academic_PGSupervision");

            migrationBuilder.DropTable(
                name: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropTable(
                name: "Academic_ResearchProfile");

            migrationBuilder.DropTable(
                name: "Academic_ScientificActivities");

            // The tables from here on are dropped after those above them. Moving one earlier is
            // safe only if nothing still standing references it.
            migrationBuilder.DropTable(
                name: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropTable(
                name: "Academic_Logistics");

            migrationBuilder.DropTable(
                name: "Academic_CommitteeAuthorizations");

            migrationBuilder.DropTable(
                name: "Academic_CommitteeLevels");

            migrationBuilder.DropTable(
                name: "Academic_CommitteeRoles");

            migrationBuilder.DropTable(
                name: "Academic_CommitteeTypes");

            migrationBuilder.DropTable(
                name: "Academic_RecurrenceTypes");

            migrationBuilder.DropTable(
                name: "Academic_SubmissionStatus");

            migrationBuilder.DropTable(
                name: "Academic_Awards");

            migrationBuilder.DropTable(
                name: "Academic_Sponsers");

            migrationBuilder.DropTable(
                name: "Academic_Courses");

            migrationBuilder.DropTable(
                name: "Academic_Semesters");

            migrationBuilder.DropTable(
                name: "Academic_Publications");

            migrationBuilder.DropTable(
                name: "Academic_Institutes");

            migrationBuilder.DropTable(
                name: "Academic_PGSupervisionStatus");

            migrationBuilder.DropTable(
                name: "Academic_ThesisTypes");

            migrationBuilder.DropTable(
                name: "Academic_Parteners");

            migrationBuilder.DropTable(
                name: "Academic_NURoles");

            migrationBuilder.DropTable(
                name: "Academic_ProfDevCommunityServiceStatus");

            migrationBuilder.DropTable(
                name: "Academic_ProfDevCommunityServiceTypes");

            migrationBuilder.DropTable(
                name: "Academic_ResearchProfileTypes");

            migrationBuilder.DropTable(
                name: "Academic_BeneficiaryTypes");

            migrationBuilder.DropTable(
                name: "Academic_ScientificActivityTypes");

            migrationBuilder.DropTable(
                name: "Academic_OnCampusLocations");

            migrationBuilder.DropTable(
                name: "Academic_CoExtraCurricularLocation");

            migrationBuilder.DropTable(
                name: "Academic_CurricularActivityTypes");

            migrationBuilder.DropTable(
                name: "Academic_OutcomeTypes");

            migrationBuilder.DropTable(
                name: "Academic_CommitteeCategories");

            migrationBuilder.DropTable(
                name: "Academic_AwardTypes");

            migrationBuilder.DropTable(
                name: "Academic_AgencyNatures");

            migrationBuilder.DropTable(
                name: "Academic_AgencyTypes");

            migrationBuilder.DropTable(
                name: "Academic_FundStatus");

            migrationBuilder.DropTable(
                name: "Academic_ProjectTypes");

            migrationBuilder.DropTable(
                name: "Academic_SponserRoles");

            migrationBuilder.DropTable(
                name: "Academic_CourseLevels");

            migrationBuilder.DropTable(
                name: "Academic_PublicationStatus");

            migrationBuilder.DropTable(
                name: "Academic_PublicationTypes");

            migrationBuilder.DropTable(
                name: "Academic_CurricularActivityCategories");
        }
    
    }
}
