/*
 * Links each row of Academic_CoExtraCurricularActivities to its semester through SemesterCode, as
 * an Entity Framework Core migration. Up indexes the column, then adds the foreign key. Down
 * removes both in reverse order.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210209091629_AddFK_Academic_CoExtraCurricularActivities_SemesterCodes")]
    public partial class AddFK_Academic_CoExtraCurricularActivities_SemesterCodes : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateIndex(
                name: "IX_Academic_CoExtraCurricularActivities_SemesterCode",
                table: "Academic_CoExtraCurricularActivities",
                column: "SemesterCode");

            // Cascade delete means removing an Academic_Semesters row also deletes every activity
            // row carrying its SemesterCode. NoAction on update makes the database reject a change
            // to a SemesterCode that activity rows still reference.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_SemesterCodes",
                table: "Academic_CoExtraCurricularActivities",
                column: "SemesterCode",
                principalTable: "Academic_Semesters",
                principalColumn: "SemesterCode",
                onDelete: ReferentialAction.Cascade,
                onUpdate: ReferentialAction.NoAction);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The key goes first, so the index created under it in Up is dropped last.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_SemesterCodes",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropIndex(
                name: "IX_Academic_CoExtraCurricularActivities_SemesterCode",
                table: "Academic_CoExtraCurricularActivities");
        }
    }
}
