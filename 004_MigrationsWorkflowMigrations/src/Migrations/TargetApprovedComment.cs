using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20220804101253_TargetApprovedComment")]
    public partial class TargetApprovedComment : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This needs WF_TargetRequest from AddTargetRequest, whose earlier id makes it apply
            // first. The column is nullable, so existing targets get NULL.
            migrationBuilder.AddColumn<string>(
                name: "ApprovedComment",
                table: "WF_TargetRequest",
                type: "nvarchar(max)",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removing the column discards every approved comment.
            migrationBuilder.DropColumn(
                name: "ApprovedComment",
                table: "WF_TargetRequest");
        }
    }
}
