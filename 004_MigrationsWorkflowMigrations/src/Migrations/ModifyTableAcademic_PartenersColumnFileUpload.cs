using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094319_ModifyTableAcademic_PartenersColumnFileUpload")]
    public partial class ModifyTableAcademic_PartenersColumnFileUpload : Migration
    {
        /// <summary>
        /// The column is nullable, so existing partners get NULL. A value longer than 150
        /// characters is rejected by the database when saved.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // An upload id, as WF_ReimbursementDocument.DocumentUploadId.
            migrationBuilder.AddColumn<string>(
                name: "FileUpload",
                table: "Academic_Parteners",
                type: "nvarchar(150)",
                maxLength: 150,
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removing the column discards any stored upload ids.
            migrationBuilder.DropColumn(
                name: "FileUpload",
                table: "Academic_Parteners");
        }
    }
}
