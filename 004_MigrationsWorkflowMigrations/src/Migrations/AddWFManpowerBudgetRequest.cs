/*
 * Adds the workflow table that holds one manpower budget request per master request, linked to a
 * section and a position. Up creates the table with its keys and then indexes the two lookup
 * columns. Down drops the table and its data. The Sections, WF_MasterRequests and Positions tables
 * must already exist before Up runs, or the foreign keys cannot be created.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240807094326_AddWFManpowerBudgetRequest")]
    public partial class AddWFManpowerBudgetRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // All columns are non-nullable. IsAdditionalRequest falls back to false when an insert
            // leaves it out, and RoomNo as tinyint holds only 0 to 255.
            migrationBuilder.CreateTable(
                name: "WF_ManpowerBudgetRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    PositionCode = table.Column<short>(type: "smallint", nullable: false),
                    RoomNo = table.Column<byte>(type: "tinyint", nullable: false),
                    CategoryContract = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: false),
                    ContractTimeType = table.Column<string>(type: "nvarchar(30)", maxLength: 30, nullable: false),
                    SectionCode = table.Column<int>(type: "int", nullable: false),
                    IsAdditionalRequest = table.Column<bool>(type: "bit", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    // The key column is also the foreign key to WF_MasterRequests, so each master
                    // request can have at most one budget row.
                    table.PrimaryKey("PK_WF_ManpowerBudgetRequest", x => x.MasterRequestCode);
                    // Restrict means a section still referenced here cannot be deleted until these
                    // rows are removed.
                    table.ForeignKey(
                        name: "FK_WFManpowerBudgetRequest_Sections",
                        column: x => x.SectionCode,
                        principalTable: "Sections",
                        principalColumn: "SectionCode",
                        onDelete: ReferentialAction.Restrict);
                    // Deleting a master request fails while its budget row exists; the row is not
                    // removed with it.
                    table.ForeignKey(
                        name: "FK_WFManpowerBudgetRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_WFManpowerBudgetRequestNavigation_Position",
                        column: x => x.PositionCode,
                        principalTable: "Positions",
                        principalColumn: "PositionCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // The key already covers MasterRequestCode, so only the other two foreign key columns
            // get their own index.
            migrationBuilder.CreateIndex(
                name: "IX_WF_ManpowerBudgetRequest_PositionCode",
                table: "WF_ManpowerBudgetRequest",
                column: "PositionCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ManpowerBudgetRequest_SectionCode",
                table: "WF_ManpowerBudgetRequest",
                column: "SectionCode");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and foreign keys, while the referenced
            // tables stay as they are.
            migrationBuilder.DropTable(
                name: "WF_ManpowerBudgetRequest");
        }
    }
}
