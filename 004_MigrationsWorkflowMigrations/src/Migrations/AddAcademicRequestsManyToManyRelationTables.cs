/*
 * An EF Core migration that reshapes two request tables in the workflow schema. Up removes the
 * single-valued outcome and publication columns, their foreign keys and indexes, and the
 * CoExtraCurricularActivitiesLogistics table. It then adds a nullable LogisticCode column keyed to
 * Academic_Logistics and creates two link tables that pair a MasterRequestCode with an outcome
 * type code or a publication code. Down undoes these steps in mirror order. Within each method,
 * constraints and indexes are removed before the columns they cover, and columns are created
 * before the indexes and keys that use them.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Migrations.Workflow;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210208094005_AddAcademicRequestsManyToManyRelationTables")]
    public partial class AddAcademicRequestsManyToManyRelationTables : Migration
    {
        /// <summary>
        /// Existing values in OutcomeType, OutcomeEvidence, PublicationCode and the logistics table
        /// are dropped here, not copied into the new tables.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This key covers OutcomeType, which is dropped further down, so the constraint has to
            // go first.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_OutcomeTypes",
                table: "Academic_CoExtraCurricularActivities");

            // The constraint name contains a space and must match the stored name exactly, or the
            // drop fails.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_PG Supervision_Academic_Publications",
                table: "Academic_PGSupervision");

            // Dropping the table also removes all of its rows.
            migrationBuilder.DropTable(
                name: "Academic_CoExtraCurricularActivitiesLogistics");

            // Indexes are dropped before their columns so the column drops below do not hit
            // dependent objects.
            migrationBuilder.DropIndex(
                name: "IX_Academic_PGSupervision_PublicationCode",
                table: "Academic_PGSupervision");

            migrationBuilder.DropIndex(
                name: "IX_Academic_CoExtraCurricularActivities_OutcomeType",
                table: "Academic_CoExtraCurricularActivities");

            // PublicationCode now lives in Academic_PgsupervisionPublications, one row per
            // supervision and publication pair.
            migrationBuilder.DropColumn(
                name: "PublicationCode",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "OutcomeEvidence",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "OutcomeType",
                table: "Academic_CoExtraCurricularActivities");

            // Nullable, so rows that already exist get no LogisticCode and the foreign key added
            // at the end of Up accepts them.
            migrationBuilder.AddColumn<int>(
                name: "LogisticCode",
                table: "Academic_CoExtraCurricularActivities",
                type: "int",
                nullable: true);

            // OutComeTypeEvidence takes over from the dropped OutcomeEvidence column, so each
            // outcome type on a request carries its own evidence text of up to 500 non-Unicode
            // characters.
            migrationBuilder.CreateTable(
                name: "Academic_CoExtraCurricularActivitiesOutComeTypes",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    OutComeTypeCode = table.Column<int>(type: "int", nullable: false),
                    OutComeTypeEvidence = table.Column<string>(type: "varchar(500)", unicode: false, maxLength: 500, nullable: true)
                });

            // Only the two code columns are defined here, with no key or constraints set in this
            // call.
            migrationBuilder.CreateTable(
                name: "Academic_PgsupervisionPublications",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    PublicationCode = table.Column<int>(type: "int", nullable: false)
                });

            // This index exists before the foreign key on the same column is added at the end of
            // Up.
            migrationBuilder.CreateIndex(
                name: "IX_Academic_CoExtraCurricularActivities_LogisticCode",
                table: "Academic_CoExtraCurricularActivities",
                column: "LogisticCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_CoExtraCurricularActivitiesOutComeTypes_OutComeTypeCode",
                table: "Academic_CoExtraCurricularActivitiesOutComeTypes",
                column: "OutComeTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_PgsupervisionPublications_PublicationCode",
                table: "Academic_PgsupervisionPublications",
                column: "PublicationCode");

            // With Cascade, deleting an Academic_Logistics row deletes every activity that points
            // to it. Rows whose LogisticCode is null are not checked.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_LogisticCodes",
                table: "Academic_CoExtraCurricularActivities",
                column: "LogisticCode",
                principalTable: "Academic_Logistics",
                principalColumn: "LogisticCode",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Down brings back the old structure, but the restored columns and table start empty
        /// because the data removed by Up is not kept.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This key is removed first because LogisticCode is dropped further down.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_LogisticCodes",
                table: "Academic_CoExtraCurricularActivities");

            // Dropping the link tables loses every outcome and publication pairing stored since Up
            // ran.
            migrationBuilder.DropTable(
                name: "Academic_CoExtraCurricularActivitiesOutComeTypes");

            migrationBuilder.DropTable(
                name: "Academic_PgsupervisionPublications");

            migrationBuilder.DropIndex(
                name: "IX_Academic_CoExtraCurricularActivities_LogisticCode",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "LogisticCode",
                table: "Academic_CoExtraCurricularActivities");

            // The restored columns are nullable, so existing rows receive null instead of failing
            // for lack of a default.
            migrationBuilder.AddColumn<int>(
                name: "PublicationCode",
                table: "Academic_PGSupervision",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "OutcomeEvidence",
                table: "Academic_CoExtraCurricularActivities",
                type: "varchar(500)",
                unicode: false,
                maxLength: 500,
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "OutcomeType",
                table: "Academic_CoExtraCurricularActivities",
                type: "int",
                nullable: true);

            // The table is recreated with its old columns only. No key or constraints are set on
            // it here.
            migrationBuilder.CreateTable(
                name: "Academic_CoExtraCurricularActivitiesLogistics",
                columns: table => new
                {
                    RecordCode = table.Column<int>(type: "int", nullable: false),
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    LogisticCode = table.Column<int>(type: "int", nullable: true),
                    DateCreated = table.Column<DateTime>(type: "datetime", nullable: true),
                    DateModified = table.Column<DateTime>(type: "datetime", nullable: true),
                    WorkflowCode = table.Column<int>(type: "int", nullable: true)
                });

            migrationBuilder.CreateIndex(
                name: "IX_Academic_PGSupervision_PublicationCode",
                table: "Academic_PGSupervision",
                column: "PublicationCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_CoExtraCurricularActivities_OutcomeType",
                table: "Academic_CoExtraCurricularActivities",
                column: "OutcomeType");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_CoExtraCurricularActivitiesLogistics_LogisticCode",
                table: "Academic_CoExtraCurricularActivitiesLogistics",
                column: "LogisticCode");

            // Restrict blocks deleting an outcome type that is still referenced, unlike the
            // Cascade key that Up adds for logistics.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_OutcomeTypes",
                table: "Academic_CoExtraCurricularActivities",
                column: "OutcomeType",
                principalTable: "Academic_OutcomeTypes",
                principalColumn: "OutcomeTypeCode",
                onDelete: ReferentialAction.Restrict);

            // The old key points at Academic_Publications.MasterRequestCode, not at a column named
            // PublicationCode. Any non-null value must match an existing publication request.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_PG Supervision_Academic_Publications",
                table: "Academic_PGSupervision",
                column: "PublicationCode",
                principalTable: "Academic_Publications",
                principalColumn: "MasterRequestCode",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
