/*
 * Adds two tables to the workflow database through an EF Core migration: a reimbursement request
 * table keyed by its master request, and a document table that references it. Up first drops any
 * existing copies of both tables with raw SQL, then creates them parent before child. Down drops
 * them child before parent, so that the foreign key never blocks a drop.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(global::DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20210523093844_AddReimbursementRequest")]
    public partial class AddReimbursementRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The document table is dropped first because, in the schema created below, it holds a
            // foreign key to the request table. Any rows already in either table are lost.
            migrationBuilder.Sql("IF (EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'WF_ReimbursementDocument')) BEGIN DROP TABLE [WF_ReimbursementDocument] END");
			migrationBuilder.Sql("IF (EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'WF_ReimbursementRequest')) BEGIN DROP TABLE [WF_ReimbursementRequest] END");

			migrationBuilder.CreateTable(
                name: "WF_ReimbursementRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    MedicalInstitution = table.Column<string>(type: "nvarchar(100)", maxLength: 100, nullable: true)
                },
                constraints: table =>
                {
                    // The primary key is also the foreign key to WF_MasterRequests, so each master
                    // request can have at most one reimbursement request.
                    table.PrimaryKey("PK_WF_ReimbursementRequest", x => x.MasterRequestCode);
                    // Restrict makes the database refuse to delete a master request that still has
                    // a reimbursement request row.
                    table.ForeignKey(
                        name: "FK_WF_ReimbursementRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // The key is an identity column with seed 1 and step 1, so rows get 1, 2, 3 and so on.
            // One request can have many document rows.
            migrationBuilder.CreateTable(
                name: "WF_ReimbursementDocument",
                columns: table => new
                {
                    ReimbursementDocumentCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    DocumentUploadId = table.Column<string>(type: "nvarchar(150)", maxLength: 150, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_ReimbursementDocument", x => x.ReimbursementDocumentCode);
                    table.ForeignKey(
                        name: "FK_WF_ReimbursementDocument_WF_ReimbursementRequest_MasterRequestCode",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_ReimbursementRequest",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes the foreign key column so that looking up a request's documents does not
            // scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_WF_ReimbursementDocument_MasterRequestCode",
                table: "WF_ReimbursementDocument",
                column: "MasterRequestCode");
        }

        /// <summary>
        /// Down does not restore any tables that the raw SQL in Up dropped.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "WF_ReimbursementDocument");

            migrationBuilder.DropTable(
                name: "WF_ReimbursementRequest");
        }
    }
}
