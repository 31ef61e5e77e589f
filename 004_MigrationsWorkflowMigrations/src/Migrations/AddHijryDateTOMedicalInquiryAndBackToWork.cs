using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094316_AddHijryDateTOMedicalInquiryAndBackToWork")]
    public partial class AddHijryDateTOMedicalInquiryAndBackToWork : Migration
    {
        /// <summary>
        /// All three columns are nullable, so existing rows get NULL and no default value is
        /// needed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Hijri dates are kept as text beside their Gregorian columns, as FromDateHijri elsewhere.
            migrationBuilder.AddColumn<string>(
                name: "FromDateHijri",
                table: "WF_MedicalInquiryRequest",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ToDateHijri",
                table: "WF_MedicalInquiryRequest",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true);

            // This column goes on WF_BackToWorkRequest, not on the medical inquiry table.
            migrationBuilder.AddColumn<string>(
                name: "BackToWorkDateHijri",
                table: "WF_BackToWorkRequest",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true);
        }

        /// <summary>
        /// Dropping the columns discards any Hijri text stored in them. Applying Up again brings
        /// the columns back as NULL.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "FromDateHijri",
                table: "WF_MedicalInquiryRequest");

            migrationBuilder.DropColumn(
                name: "ToDateHijri",
                table: "WF_MedicalInquiryRequest");

            migrationBuilder.DropColumn(
                name: "BackToWorkDateHijri",
                table: "WF_BackToWorkRequest");
        }
    }
}
