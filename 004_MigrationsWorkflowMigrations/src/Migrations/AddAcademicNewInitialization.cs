/*
 * An Entity Framework Core migration for the workflow database that adds a join table linking
 * co-/extra-curricular activities to logistics entries; each row pairs one activity code with one
 * logistic code, and both columns are foreign keys to existing tables.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210114122810_AddAcademicNewInitialization")]
    public partial class AddAcademicNewInitialization : Migration
    {
        #region Protected

        /// <summary>
        /// Applied by Entity Framework Core when migrating forward; both referenced principal
        /// tables must already exist, or creating the foreign keys fails.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "Academic_CoExtraCurricularActivitiesLogistics",
                columns: table => new
                {
                    CoExtraCurricularActivityCode = table.Column<int>(type: "int", nullable: false),
                    LogisticCode = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key lets a pair such as activity 5 with logistic 3 appear
                    // once, while activity 5 may still link to many logistics.
                    table.PrimaryKey("PK_Academic_CoExtraCurricularActivitiesLogistics", x => new
                    {
                        x.CoExtraCurricularActivityCode,
                        x.LogisticCode
                    });
                    // The activity column references MasterRequestCode of the activities table.
                    // With Restrict, deleting an activity that still has link rows is rejected.
                    table.ForeignKey(
                        name: "FK_CoExtraCurricularActivitiesLogistics_Academic_CoExtraCurricularActivities",
                        column: x => x.CoExtraCurricularActivityCode,
                        principalTable: "Academic_CoExtraCurricularActivities",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict likewise blocks deleting a logistics row that is still linked to
                    // any activity.
                    table.ForeignKey(
                        name: "FK_CoExtraCurricularActivitiesLogistics_Logistics",
                        column: x => x.LogisticCode,
                        principalTable: "Academic_Logistics",
                        principalColumn: "LogisticCode",
                        onDelete: ReferentialAction.Restrict);
                });
        }

        #endregion
    }
}
