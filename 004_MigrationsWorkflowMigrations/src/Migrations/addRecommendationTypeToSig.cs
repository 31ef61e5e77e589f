/*
 * An Entity Framework Core migration for the workflow context that adds a recommendation-type
 * lookup table, seeds it, and links signatures to it through a nullable foreign key. Up builds the
 * pieces in dependency order: the table first, then its rows, then the referencing column and
 * constraint. Down removes them in the reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;


namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094317_addRecommendationTypeToSig")]
    public partial class addRecommendationTypeToSig : Migration
    {
        public addRecommendationTypeToSig() { }

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The identity annotation "1, 1" makes RecommendationTypeCode start at 1 and grow by
            // 1, so the database assigns codes rather than the application.
            migrationBuilder.CreateTable(
                name: "WF_RecommendationTypes",
                columns: table => new
                {
                    RecommendationTypeCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Arabic_Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    CommentMandatory = table.Column<bool>(type: "bit", nullable: false),
                    Audit_CreatedBy = table.Column<int>(type: "int", nullable: true),
                    Audit_CreationDate = table.Column<System.DateTime>(type: "datetime2", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_RecommendationTypes", x => x.RecommendationTypeCode);
                });

            // Runs whatever SQL InsertQuery.InsertRecommendationTypes() returns, after the table
            // exists.
            migrationBuilder.Sql(InsertQuery.InsertRecommendationTypes());

            // WF_MasterRequestsSignature is the signature table; existing signatures have no
            // recommendation.
            migrationBuilder.AddColumn<int>(
                name: "RecommendationTypeCode",
                table: "WF_MasterRequestsSignature",
                type: "int",
                nullable: true);

            // Restrict blocks deleting a recommendation type while any signature still points at
            // it. Null codes are not checked against the lookup table.
            migrationBuilder.AddForeignKey(
                name: "FK_WF_MasterRequestsSignature_WF_RecommendationTypes",
                table: "WF_MasterRequestsSignature",
                column: "RecommendationTypeCode",
                principalTable: "WF_RecommendationTypes",
                principalColumn: "RecommendationTypeCode",
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint must go first, because neither the column nor the lookup table can be
            // dropped while it still references them.
            migrationBuilder.DropForeignKey(
                name: "FK_WF_MasterRequestsSignature_WF_RecommendationTypes",
                table: "WF_MasterRequestsSignature");

            // Any recommendation codes stored on signatures are lost here, and the seeded rows go
            // with the table below.
            migrationBuilder.DropColumn(
                name: "RecommendationTypeCode",
                table: "WF_MasterRequestsSignature");

            migrationBuilder.DropTable(
                name: "WF_RecommendationTypes");
        }
    }
}
