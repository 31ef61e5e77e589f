/*
 * Schema migration for the workflow database context that adds a table recording, per master
 * request, a move from an old section, department and division to new ones. Up builds the table
 * with its keys and indexes, and Down removes it. The two must stay mirror images so that a
 * rollback leaves the schema as it was before.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210425131906_ChangeSectionDepartRequest")]
    public partial class ChangeSectionDepartRequest : Migration
    {
        /// <summary>
        /// Creates the table first and then its indexes, because each CreateIndex call refers to a
        /// column that must already exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // All six code columns are nullable nvarchar(20), so a request may leave any old or
            // new level empty; a null code is not checked against its foreign key.
            migrationBuilder.CreateTable(
                name: "WF_ChangeSectionDepartRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    OldSectionCode = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: true),
                    NewSectionCode = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: true),
                    OldDepartmentCode = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: true),
                    NewDepartmentCode = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: true),
                    OldDivisionCode = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: true),
                    NewDivisionCode = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: true)
                },
                constraints: table =>
                {
                    // MasterRequestCode alone identifies a row, so a second change record for the
                    // same master request is rejected.
                    table.PrimaryKey("PK_WF_ChangeSectionDepartRequest", x => x.MasterRequestCode);
                    // Every foreign key here uses Restrict. Deleting a department, division,
                    // section or master request that a row still references fails, rather than
                    // cascading or clearing the reference.
                    table.ForeignKey(
                        name: "FK_WF_ChangeSectionDepartRequest_NewDepartment",
                        column: x => x.NewDepartmentCode,
                        principalTable: "Departments",
                        principalColumn: "DepartmentCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_WF_ChangeSectionDepartRequest_NewDivision",
                        column: x => x.NewDivisionCode,
                        principalTable: "Divisions",
                        principalColumn: "DivisionCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_WF_ChangeSectionDepartRequest_NewSection",
                        column: x => x.NewSectionCode,
                        principalTable: "Sections",
                        principalColumn: "SectionCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_WF_ChangeSectionDepartRequest_OldDepartment",
                        column: x => x.OldDepartmentCode,
                        principalTable: "Departments",
                        principalColumn: "DepartmentCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_WF_ChangeSectionDepartRequest_OldDivision",
                        column: x => x.OldDivisionCode,
                        principalTable: "Divisions",
                        principalColumn: "DivisionCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_WF_ChangeSectionDepartRequest_OldSection",
                        column: x => x.OldSectionCode,
                        principalTable: "Sections",
                        principalColumn: "SectionCode",
                        onDelete: ReferentialAction.Restrict);
                    // Because the primary key column is also this foreign key, each row extends
                    // exactly one existing master request and cannot be inserted before it.
                    table.ForeignKey(
                        name: "FK_WF_ChangeSectionDepartRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // Each old and new code column gets its own index to speed joins and the checks
            // Restrict makes when a referenced row is deleted. MasterRequestCode needs no separate
            // index because the primary key already covers it.
            migrationBuilder.CreateIndex(
                name: "IX_WF_ChangeSectionDepartRequest_NewDepartmentCode",
                table: "WF_ChangeSectionDepartRequest",
                column: "NewDepartmentCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ChangeSectionDepartRequest_NewDivisionCode",
                table: "WF_ChangeSectionDepartRequest",
                column: "NewDivisionCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ChangeSectionDepartRequest_NewSectionCode",
                table: "WF_ChangeSectionDepartRequest",
                column: "NewSectionCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ChangeSectionDepartRequest_OldDepartmentCode",
                table: "WF_ChangeSectionDepartRequest",
                column: "OldDepartmentCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ChangeSectionDepartRequest_OldDivisionCode",
                table: "WF_ChangeSectionDepartRequest",
                column: "OldDivisionCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ChangeSectionDepartRequest_OldSectionCode",
                table: "WF_ChangeSectionDepartRequest",
                column: "OldSectionCode");
        }

        /// <summary>
        /// Dropping the table also removes its indexes and foreign key constraints, so nothing has
        /// to be dropped first; the referenced tables are left untouched.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "WF_ChangeSectionDepartRequest");
        }
    }
}
