/*
 * Adds a table holding medical inquiry details for workflow master requests (Up) and removes it
 * again (Down). The migration tooling runs these in the order given by the migration identifier in
 * the attribute above the class.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Migrations.Workflow.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20210520085742_AddMedicalInquiryRequest")]
    public partial class AddMedicalInquiryRequest : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column is non-nullable, so each row must carry an examination identifier of at
            // most 100 characters and both a from and a to date.
            migrationBuilder.CreateTable(
                name: "WF_MedicalInquiryRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(type: "int", nullable: false),
                    ToExaminationID = table.Column<string>(type: "nvarchar(100)", maxLength: 100, nullable: false),
                    ToDate = table.Column<System.DateTime>(type: "date", nullable: false),
                    FromDate = table.Column<System.DateTime>(type: "date", nullable: false)
                },
                constraints: table =>
                {
                    // The key column is also the foreign key, so each master request can have at
                    // most one inquiry row.
                    table.PrimaryKey("PK_WF_MedicalInquiryRequest", x => x.MasterRequestCode);
                    // With Restrict, deleting a master request fails while an inquiry row still
                    // references it.
                    table.ForeignKey(
                        name: "FK_WF_MedicalInquiryRequest_WF_MasterRequests",
                        column: x => x.MasterRequestCode,
                        principalTable: "WF_MasterRequests",
                        principalColumn: "MasterRequestCode",
                        onDelete: Microsoft.EntityFrameworkCore.Migrations.ReferentialAction.Restrict);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards any rows it holds.
            migrationBuilder.DropTable(
                name: "WF_MedicalInquiryRequest");
        }
    }
}
