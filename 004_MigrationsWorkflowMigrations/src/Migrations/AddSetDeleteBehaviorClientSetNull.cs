/*
 * Reworks the two foreign keys from Academic_CoExtraCurricularActivities to Academic_Logistics and
 * Academic_Semesters. Up recreates them with Restrict as the delete rule, and Down recreates them
 * with Cascade. Each direction drops a constraint before re-adding it under the same name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;


namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210209104800_AddSetDeleteBehaviorClientSetNull")]
    public partial class AddSetDeleteBehaviorClientSetNull : Migration
    {
        /// <summary>
        /// The delete rule of an existing constraint is changed by dropping it and adding it again,
        /// so both keys must be dropped here before the re-adds below.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old constraint has to go first, because the re-added key reuses this exact name
            // and would clash with it.
            migrationBuilder.DropForeignKey(
                   name: "FK_Academic_CoExtraCurricularActivities_LogisticCodes",
                   table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropForeignKey(
                    name: "FK_Academic_CoExtraCurricularActivities_SemesterCodes",
                    table: "Academic_CoExtraCurricularActivities");


            // With Restrict, the database refuses to delete a logistics row while any activity
            // still references its LogisticCode. The activities are not removed with it.
            migrationBuilder.AddForeignKey(
                    name: "FK_Academic_CoExtraCurricularActivities_LogisticCodes",
                    table: "Academic_CoExtraCurricularActivities",
                    column: "LogisticCode",
                    principalTable: "Academic_Logistics",
                    principalColumn: "LogisticCode",
                    onDelete: ReferentialAction.Restrict);

            // The same Restrict rule applies to semesters: a semester that activities still point
            // to cannot be deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_SemesterCodes",
                table: "Academic_CoExtraCurricularActivities",
                column: "SemesterCode",
                principalTable: "Academic_Semesters",
                principalColumn: "SemesterCode",
                onDelete: ReferentialAction.Restrict);


        }

        /// <summary>
        /// Down restores the earlier behaviour, again in the order drop first, then add.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                   name: "FK_Academic_CoExtraCurricularActivities_LogisticCodes",
                   table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropForeignKey(
                    name: "FK_Academic_CoExtraCurricularActivities_SemesterCodes",
                    table: "Academic_CoExtraCurricularActivities");

            // With Cascade, deleting a logistics row also deletes every activity that references
            // it.
            migrationBuilder.AddForeignKey(
                    name: "FK_Academic_CoExtraCurricularActivities_LogisticCodes",
                    table: "Academic_CoExtraCurricularActivities",
                    column: "LogisticCode",
                    principalTable: "Academic_Logistics",
                    principalColumn: "LogisticCode",
                    onDelete: ReferentialAction.Cascade);

            // With Cascade, deleting a semester also deletes every activity that references its
            // SemesterCode.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_SemesterCodes",
                table: "Academic_CoExtraCurricularActivities",
                column: "SemesterCode",
                principalTable: "Academic_Semesters",
                principalColumn: "SemesterCode",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
