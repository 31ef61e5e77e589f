/*
 * Extends nine Academic_ tables, in one Entity Framework Core migration bound to WorkflowContext,
 * with three nullable int columns each: AssignmentCode, SubContractGroupCode and TrackTypeCode. Up
 * adds all the columns first, then an index on every TrackTypeCode, then a foreign key from every
 * TrackTypeCode to Academic_TrackType.TrackTypeCode with restricted delete. Down undoes the same
 * work in reverse dependency order, removing foreign keys, then indexes, then columns. The two
 * methods share no state and stay consistent only by repeating the same table, column, index and
 * constraint name strings, so renaming any of them means editing both methods alike.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210606115451_AddAcademicRequestTrackType")]
    public partial class AddAcademicRequestTrackType : Migration
    {
        /// <summary>
        /// Steps run in three passes because each pass depends on the one before: an index or a
        /// foreign key can only target a column that already exists. Nothing in this method creates
        /// Academic_TrackType, so that table and its TrackTypeCode key must already be in the
        /// database when the migration is applied, or the foreign key statements fail. Within each
        /// pass the order of the tables does not matter.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every added column is nullable, so rows already in the table get NULL and no default
            // value is needed. A NULL TrackTypeCode also satisfies the foreign key added later,
            // which is what lets those constraints be created over existing data.
            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_StructInstCapBuildExpansions",
                type: "int",
                nullable: true);

            // SubContractGroupCode and AssignmentCode get no index and no foreign key in this
            // migration, so the database stores whatever int is written into them without checking
            // it against another table.
            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_StructInstCapBuildExpansions",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_StructInstCapBuildExpansions",
                type: "int",
                nullable: true);

            // The same three columns repeat for each remaining table. Table names are plain
            // strings that must match the database exactly, and Down repeats every one of them
            // when it drops the columns.
            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_Sponsers",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_Sponsers",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_Sponsers",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_ScientificActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_ScientificActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_ScientificActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_Publications",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_Publications",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_Publications",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_ProfDevCommunityServices",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_ProfDevCommunityServices",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_ProfDevCommunityServices",
                type: "int",
                nullable: true);

            // Academic_PGSupervision receives the same three columns, and as with the other tables
            // its TrackTypeCode is tied to the track type table only in the foreign key pass
            // further down.
            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_PGSupervision",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_PGSupervision",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_PGSupervision",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_Committees",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_Committees",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_Committees",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_CoExtraCurricularActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_CoExtraCurricularActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_CoExtraCurricularActivities",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "AssignmentCode",
                table: "Academic_Awards",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "SubContractGroupCode",
                table: "Academic_Awards",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "TrackTypeCode",
                table: "Academic_Awards",
                type: "int",
                nullable: true);

            // Adding a foreign key does not create an index on the referencing column by itself,
            // so each TrackTypeCode gets one here. It serves joins and filters on track type, and
            // it lets the restrict check on deleting an Academic_TrackType row find referencing
            // rows without scanning the whole table. Names follow the IX_<table>_<column> pattern
            // that Down uses to drop them.
            migrationBuilder.CreateIndex(
                name: "IX_Academic_StructInstCapBuildExpansions_TrackTypeCode",
                table: "Academic_StructInstCapBuildExpansions",
                column: "TrackTypeCode");

            // These indexes are not unique, so any number of rows in a table may share one track
            // type, and many rows may hold NULL.
            migrationBuilder.CreateIndex(
                name: "IX_Academic_Sponsers_TrackTypeCode",
                table: "Academic_Sponsers",
                column: "TrackTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_ScientificActivities_TrackTypeCode",
                table: "Academic_ScientificActivities",
                column: "TrackTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_Publications_TrackTypeCode",
                table: "Academic_Publications",
                column: "TrackTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_ProfDevCommunityServices_TrackTypeCode",
                table: "Academic_ProfDevCommunityServices",
                column: "TrackTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_PGSupervision_TrackTypeCode",
                table: "Academic_PGSupervision",
                column: "TrackTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_Committees_TrackTypeCode",
                table: "Academic_Committees",
                column: "TrackTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_CoExtraCurricularActivities_TrackTypeCode",
                table: "Academic_CoExtraCurricularActivities",
                column: "TrackTypeCode");

            migrationBuilder.CreateIndex(
                name: "IX_Academic_Awards_TrackTypeCode",
                table: "Academic_Awards",
                column: "TrackTypeCode");

            // ReferentialAction.Restrict means the database refuses to delete an
            // Academic_TrackType row that any of the nine tables still references, instead of
            // cascading the delete or setting the references to NULL. For example, if an
            // Academic_Awards row holds TrackTypeCode 3, deleting track type 3 fails until that
            // row is changed or set to NULL. Rows whose TrackTypeCode is NULL are not checked.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_Awards_AcademicTrackType",
                table: "Academic_Awards",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_AcademicTrackType",
                table: "Academic_CoExtraCurricularActivities",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Academic_Committees_AcademicTrackType",
                table: "Academic_Committees",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Academic_PGSupervision_AcademicTrackType",
                table: "Academic_PGSupervision",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);

            // This constraint name spells out ProfessionalDevelopmentCommunityServices while the
            // table itself is Academic_ProfDevCommunityServices. The name is only a label, but
            // Down drops the constraint by this exact string, so both must stay identical.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_ProfessionalDevelopmentCommunityServices_AcademicTrackType",
                table: "Academic_ProfDevCommunityServices",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Academic_Publications_AcademicTrackType",
                table: "Academic_Publications",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Academic_ScientificActivities_AcademicTrackType",
                table: "Academic_ScientificActivities",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Academic_Sponsers_AcademicTrackType",
                table: "Academic_Sponsers",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);

            // Here the constraint name uses the singular StructInstCapBuildExpansion while the
            // table name is plural. As with the others, Down must use the same spelling to find
            // it.
            migrationBuilder.AddForeignKey(
                name: "FK_Academic_StructInstCapBuildExpansion_AcademicTrackType",
                table: "Academic_StructInstCapBuildExpansions",
                column: "TrackTypeCode",
                principalTable: "Academic_TrackType",
                principalColumn: "TrackTypeCode",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Reverts Up by removing what it added in the opposite order of dependency: foreign keys
        /// first, because a constrained column cannot be dropped, then indexes, then the columns.
        /// Dropping the columns deletes every value stored in them, so rolling back and reapplying
        /// leaves all three columns NULL on every row.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each foreign key is looked up by name, so these strings must equal the names given
            // in Up. A mismatch makes the drop fail and stops the rollback.
            migrationBuilder.DropForeignKey(
                name: "FK_Academic_Awards_AcademicTrackType",
                table: "Academic_Awards");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_CoExtraCurricularActivities_AcademicTrackType",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_Committees_AcademicTrackType",
                table: "Academic_Committees");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_PGSupervision_AcademicTrackType",
                table: "Academic_PGSupervision");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_ProfessionalDevelopmentCommunityServices_AcademicTrackType",
                table: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_Publications_AcademicTrackType",
                table: "Academic_Publications");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_ScientificActivities_AcademicTrackType",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_Sponsers_AcademicTrackType",
                table: "Academic_Sponsers");

            migrationBuilder.DropForeignKey(
                name: "FK_Academic_StructInstCapBuildExpansion_AcademicTrackType",
                table: "Academic_StructInstCapBuildExpansions");

            // Indexes go before the columns because the database may refuse to drop a column that
            // an index still covers. These index names repeat the ones created in Up.
            migrationBuilder.DropIndex(
                name: "IX_Academic_StructInstCapBuildExpansions_TrackTypeCode",
                table: "Academic_StructInstCapBuildExpansions");

            migrationBuilder.DropIndex(
                name: "IX_Academic_Sponsers_TrackTypeCode",
                table: "Academic_Sponsers");

            migrationBuilder.DropIndex(
                name: "IX_Academic_ScientificActivities_TrackTypeCode",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropIndex(
                name: "IX_Academic_Publications_TrackTypeCode",
                table: "Academic_Publications");

            migrationBuilder.DropIndex(
                name: "IX_Academic_ProfDevCommunityServices_TrackTypeCode",
                table: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropIndex(
                name: "IX_Academic_PGSupervision_TrackTypeCode",
                table: "Academic_PGSupervision");

            migrationBuilder.DropIndex(
                name: "IX_Academic_Committees_TrackTypeCode",
                table: "Academic_Committees");

            migrationBuilder.DropIndex(
                name: "IX_Academic_CoExtraCurricularActivities_TrackTypeCode",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropIndex(
                name: "IX_Academic_Awards_TrackTypeCode",
                table: "Academic_Awards");

            // From here on each table loses its three columns. The order among them is free, since
            // none depends on another once the keys and indexes are gone.
            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_StructInstCapBuildExpansions");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_StructInstCapBuildExpansions");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_StructInstCapBuildExpansions");

            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_Sponsers");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_Sponsers");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_Sponsers");

            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_ScientificActivities");

            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_Publications");

            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_ProfDevCommunityServices");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_ProfDevCommunityServices");

            // The tables are visited in the same order as in Up's column pass, which makes the two
            // methods easy to compare line by line. That order has no effect on the result.
            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_PGSupervision");

            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_Committees");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_Committees");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_Committees");

            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_CoExtraCurricularActivities");

            migrationBuilder.DropColumn(
                name: "AssignmentCode",
                table: "Academic_Awards");

            migrationBuilder.DropColumn(
                name: "SubContractGroupCode",
                table: "Academic_Awards");

            // This is the last drop. Once it runs, the nine tables no longer have any of the
            // columns, indexes or constraints that Up added, and the values those columns held are
            // gone.
            migrationBuilder.DropColumn(
                name: "TrackTypeCode",
                table: "Academic_Awards");
        }
    }
}
