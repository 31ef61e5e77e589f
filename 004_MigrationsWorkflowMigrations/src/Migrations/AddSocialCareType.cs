/*
 * An Entity Framework Core migration for WorkflowContext that adds an optional SocialCareType text
 * column to PartnersData; Up adds it and Down removes it.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231205093444_AddSocialCareType")]
    public partial class AddSocialCareType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get NULL and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "SocialCareType",
                table: "PartnersData",
                type: "nvarchar(max)",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses any values stored in it.
            migrationBuilder.DropColumn(
                name: "SocialCareType",
                table: "PartnersData");
        }
    }
}
