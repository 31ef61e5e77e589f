using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#pragma warning disable 1591

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240820100035_AddWFManpowerBudgetRequestDetails")]
    public partial class AddWFManpowerBudgetRequestDetails : Migration
    {
        /// <summary>
        /// Position and budget move from the request into a child table. The details table has its
        /// own identity key, so one request can hold several position and budget lines.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The foreign key and then its index must be removed before PositionCode can be
            // dropped. SQL Server will not drop a column that a constraint or index still uses.
            migrationBuilder.DropForeignKey(
                name: "FK_WFManpowerBudgetRequestNavigation_Position",
                table: "WF_ManpowerBudgetRequest");

            migrationBuilder.DropIndex(
                name: "IX_WF_ManpowerBudgetRequest_PositionCode",
                table: "WF_ManpowerBudgetRequest");

            // Nothing copies these values into the new details table, so the budgets and positions
            // of existing requests are lost.
            migrationBuilder.DropColumn(
                name: "Budget",
                table: "WF_ManpowerBudgetRequest");

            migrationBuilder.DropColumn(
                name: "PositionCode",
                table: "WF_ManpowerBudgetRequest");

            migrationBuilder.CreateTable(
                name: "WF_ManpowerBudgetRequestDetails",
                columns: table => new
                {
                    ManpowerBudgetRequestDetailsCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    PositionCode = table.Column<string>(type: "nvarchar(30)", maxLength: 30, nullable: false),
                    Budget = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_ManpowerBudgetRequestDetails", x => x.ManpowerBudgetRequestDetailsCode);
                    table.ForeignKey(
                        name: "FK_WF_ManpowerBudgetRequestDetails_WF_ManpowerBudgetRequest",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_ManpowerBudgetRequest",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                    // This reuses the constraint name dropped above. SQL Server needs constraint
                    // names to be unique within a schema, so that drop must come first.
                    table.ForeignKey(
                        name: "FK_WFManpowerBudgetRequestNavigation_Position",
                        column: x => x.PositionCode,
                        principalTable: "Positions",
                        principalColumn: "PositionCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // Both foreign key columns are indexed here because SQL Server does not index them by
            // itself.
            migrationBuilder.CreateIndex(
                name: "IX_WF_ManpowerBudgetRequestDetails_MasterRequestCode",
                table: "WF_ManpowerBudgetRequestDetails",
                column: "MasterRequestCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_ManpowerBudgetRequestDetails_PositionCode",
                table: "WF_ManpowerBudgetRequestDetails",
                column: "PositionCode");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The details table is dropped first. This frees the foreign key name for
            // AddForeignKey below, and its rows are discarded.
            migrationBuilder.DropTable(
                name: "WF_ManpowerBudgetRequestDetails");

            // Budget comes back as non-null with 0 in every existing row. The budgets that were
            // removed are not restored.
            migrationBuilder.AddColumn<int>(
                name: "Budget",
                table: "WF_ManpowerBudgetRequest",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // PositionCode comes back nullable, so existing rows hold NULL, which the foreign key
            // re-added below accepts.
            migrationBuilder.AddColumn<string>(
                name: "PositionCode",
                table: "WF_ManpowerBudgetRequest",
                type: "nvarchar(30)",
                maxLength: 30,
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_WF_ManpowerBudgetRequest_PositionCode",
                table: "WF_ManpowerBudgetRequest",
                column: "PositionCode");

            migrationBuilder.AddForeignKey(
                name: "FK_WFManpowerBudgetRequestNavigation_Position",
                table: "WF_ManpowerBudgetRequest",
                column: "PositionCode",
                principalTable: "Positions",
                principalColumn: "PositionCode",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
