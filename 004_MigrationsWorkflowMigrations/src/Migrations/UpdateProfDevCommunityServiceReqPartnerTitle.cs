using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20220511122859_UpdateProfDevCommunityServiceReqPartnerTitle")]
    public partial class UpdateProfDevCommunityServiceReqPartnerTitle : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable with no default, so rows already in the table get NULL and the column can
            // be added to a populated table.
            migrationBuilder.AddColumn<string>(
                name: "PartnerTitle",
                table: "Academic_ProfDevCommunityServices",
                type: "nvarchar(max)",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every partner title stored since Up ran.
            migrationBuilder.DropColumn(
                name: "PartnerTitle",
                table: "Academic_ProfDevCommunityServices");
        }
    }
}
