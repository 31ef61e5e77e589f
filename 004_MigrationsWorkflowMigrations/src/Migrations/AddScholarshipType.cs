/*
 * Entity Framework Core migration for the workflow database context. It creates a table of
 * scholarship types with an identity key, then a link table whose rows reference a type by foreign
 * key, plus an index on that reference. Down removes both tables in the reverse order, so the
 * dependent table is always gone before the table it points to.
 */
using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210428083150_AddScholarshipType")]
    public partial class AddScholarshipType : Migration
    {
        /// <summary>
        /// The parent table is created first because the foreign key on the link table needs its
        /// principal table to exist already.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The identity annotation "1, 1" makes SQL Server assign keys starting at 1 and rising
            // by 1. MaxYear is a double, so fractional values such as 1.5 fit. MonthlyBook may be
            // null, while the payment and ticket costs are required.
            migrationBuilder.CreateTable(
                name: "WF_ScholarshipType",
                columns: table => new
                {
                    ScholarshipTypeCode = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    ScholarshipTypeName = table.Column<string>(maxLength: 50, nullable: true),
                    ScholarshipTypeNameEnglish = table.Column<string>(maxLength: 50, nullable: true),
                    MaxYear = table.Column<double>(nullable: false),
                    MonthlyPayment = table.Column<int>(nullable: false),
                    AirplaneTicketCost = table.Column<int>(nullable: false),
                    MonthlyBook = table.Column<int>(nullable: true),
                    CreateDate = table.Column<DateTime>(type: "datetime", nullable: true),
                    CreateEmployee = table.Column<int>(nullable: true),
                    LastUpdateDate = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_ScholarshipType", x => x.ScholarshipTypeCode);
                });

            migrationBuilder.CreateTable(
                name: "WF_ScholarshipTypeContract",
                columns: table => new
                {
                    ScholarshipTypeContractCode = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    ScholarshipTypeCode = table.Column<int>(nullable: false),
                    ContractRuleCode = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_ScholarshipTypeContract", x => x.ScholarshipTypeContractCode);
                    // Cascade delete means removing a type row also removes all of its link rows.
                    table.ForeignKey(
                        name: "FK_WF_ScholarshipType_ScholarshipTypeContract",
                        column: x => x.ScholarshipTypeCode,
                        principalTable: "WF_ScholarshipType",
                        principalColumn: "ScholarshipTypeCode",
                        onDelete: ReferentialAction.Cascade);
                });

            // This index lets lookups of a type's link rows, including cascade deletes, avoid
            // scanning the whole link table.
            migrationBuilder.CreateIndex(
                name: "IX_WF_ScholarshipTypeContract_ScholarshipTypeCode",
                table: "WF_ScholarshipTypeContract",
                column: "ScholarshipTypeCode");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The link table is dropped first, because dropping the parent first would fail while
            // the foreign key still references it.
            migrationBuilder.DropTable(
                name: "WF_ScholarshipTypeContract");

            migrationBuilder.DropTable(
                name: "WF_ScholarshipType");
        }
    }
}
