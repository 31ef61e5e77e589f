/*
 * Entity Framework Core migration that adds a scholarship-request table holding one extension row
 * per master request, linked to a scholarship-type lookup. Up creates the table with its keys and
 * an index, and Down drops it again. Up needs WF_ScholarshipType and WF_MasterRequests to exist
 * already, because both are foreign-key targets.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210428102447_AddScholarshipRequest")]
    public partial class AddScholarshipRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "WF_ScholarshipRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    ScholarshipTypeCode = table.Column<int>(type: "int", nullable: false),
                    OurStudentCode = table.Column<string>(type: "nvarchar(500)", maxLength: 500, nullable: true),
                    OrganizationCode = table.Column<int>(type: "int", nullable: false),
                    EducationWagePartial = table.Column<int>(type: "int", nullable: false),
                    EducationWageThreeQuarters = table.Column<int>(type: "int", nullable: true),
                    SpecialCase = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // MasterRequestCode is both the primary key and a foreign key, so each master
                    // request can have at most one scholarship request row.
                    table.PrimaryKey("PK_WF_ScholarshipRequest", x => x.MasterRequestCode);
                    // Restrict blocks deleting a scholarship type while any request still
                    // references it.
                    table.ForeignKey(
                        name: "FK_WF_ScholarshipRequest_ScholarshipType",
                        column: x => x.ScholarshipTypeCode,
                        principalTable: "WF_ScholarshipType",
                        principalColumn: "ScholarshipTypeCode",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade deletes the scholarship row together with its master request.
                    table.ForeignKey(
                        name: "FK_WF_ScholarshipRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes the scholarship-type foreign key, since MasterRequestCode is already covered
            // by the primary key.
            migrationBuilder.CreateIndex(
                name: "IX_WF_ScholarshipRequest_ScholarshipTypeCode",
                table: "WF_ScholarshipRequest",
                column: "ScholarshipTypeCode");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its keys and index, so no separate drop steps are
            // needed.
            migrationBuilder.DropTable(
                name: "WF_ScholarshipRequest");
        }
    }
}
