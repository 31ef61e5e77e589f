/*
 * Creates the WF_TimeSheetRequestDetail table in the workflow database, tying each row to a band,
 * cost center, master request and calculation type through foreign keys, then indexes each
 * foreign-key column; Down removes the table again. Every principal table named in the constraints
 * must already exist when Up runs.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20211130110627_AddTimeSheetRequestDetail")]
    public partial class AddTimeSheetRequestDetail : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only Contribution, TimeSheetCalculationOrder and TimeSheetCalculationEffect accept
            // nulls. The identity annotation "1, 1" means seed 1 and step 1, so SQL Server numbers
            // rows 1, 2, 3 and so on without the caller supplying a code.
            migrationBuilder.CreateTable(
                name: "WF_TimeSheetRequestDetail",
                columns: table => new
                {
                    TimeSheetRequestDetailCode = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    CostCenter = table.Column<int>(type: "int", nullable: false),
                    BandCode = table.Column<int>(type: "int", nullable: false),
                    Date = table.Column<DateTime>(type: "datetime2", nullable: false),
                    Contribution = table.Column<string>(type: "nvarchar(150)", nullable: true),
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    CalculatedByCode = table.Column<int>(type: "int", nullable: false),
                    InputValue = table.Column<double>(type: "float", nullable: false),
                    IsDefault = table.Column<bool>(type: "bit", nullable: false),
                    TimeSheetCalculationOrder = table.Column<byte>(type: "tinyint", nullable: true),
                    TimeSheetCalculationWhere = table.Column<byte>(type: "tinyint", nullable: false),
                    TimeSheetCalculationEffect = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_TimeSheetRequestDetail", x => x.TimeSheetRequestDetailCode);
                    // With Cascade, deleting a Basis row also deletes every detail row whose
                    // BandCode points at it.
                    table.ForeignKey(
                        name: "FK_WF_TimeSheetRequestDetail_Basis",
                        column: x => x.BandCode,
                        principalTable: "Basis",
                        principalColumn: "BandCode",
                        onDelete: ReferentialAction.Cascade);
                    // With Restrict, a cost center cannot be deleted while any detail row still
                    // references it; those rows must be removed first.
                    table.ForeignKey(
                        name: "FK_WF_TimeSheetRequestDetail_CostCenter",
                        column: x => x.CostCenter,
                        principalTable: "CostCenter",
                        principalColumn: "CostCenter",
                        onDelete: ReferentialAction.Restrict);
                    // This constraint and the next are both on CalculatedByCode. An inserted value
                    // must therefore exist both as FactorTypeCode in WF_FactorType and as
                    // MonthlyEffectTypeCode in WF_MonthlyEffectType, and deleting the matching row
                    // in either table cascades to the details.
                    table.ForeignKey(
                        name: "FK_WF_TimeSheetRequestDetail_FactorType",
                        column: x => x.CalculatedByCode,
                        principalTable: "WF_FactorType",
                        principalColumn: "FactorTypeCode",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_WF_TimeSheetRequestDetail_MonthlyEffectType",
                        column: x => x.CalculatedByCode,
                        principalTable: "WF_MonthlyEffectType",
                        principalColumn: "MonthlyEffectTypeCode",
                        onDelete: ReferentialAction.Cascade);
                    // With Restrict, a master request cannot be deleted while detail rows still
                    // reference it.
                    table.ForeignKey(
                        name: "FK_WF_TimeSheetRequestDetail_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: ReferentialAction.Restrict);
                });

            // The indexes are created after CreateTable because they need the table to exist. Each
            // one covers a single foreign-key column, which supports joins and the checks SQL
            // Server runs on the principal side during deletes.
            migrationBuilder.CreateIndex(
                name: "IX_WF_TimeSheetRequestDetail_BandCode",
                table: "WF_TimeSheetRequestDetail",
                column: "BandCode");

            // This single index serves both constraints on CalculatedByCode.
            migrationBuilder.CreateIndex(
                name: "IX_WF_TimeSheetRequestDetail_CalculatedByCode",
                table: "WF_TimeSheetRequestDetail",
                column: "CalculatedByCode");

            migrationBuilder.CreateIndex(
                name: "IX_WF_TimeSheetRequestDetail_CostCenter",
                table: "WF_TimeSheetRequestDetail",
                column: "CostCenter");

            migrationBuilder.CreateIndex(
                name: "IX_WF_TimeSheetRequestDetail_MasterRequestCode",
                table: "WF_TimeSheetRequestDetail",
                column: "MasterRequestCode");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and foreign keys, so Down needs no
            // separate drop steps, but any stored rows are lost.
            migrationBuilder.DropTable(
                name: "WF_TimeSheetRequestDetail");
        }
    }
}
