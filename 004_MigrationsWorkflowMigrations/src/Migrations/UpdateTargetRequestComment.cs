using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20220804065953_UpdateTargetRequestComment")]
    public partial class UpdateTargetRequestComment : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in WF_TargetRequest take NULL and no default value is
            // needed.
            migrationBuilder.AddColumn<string>(
                name: "Comment",
                table: "WF_TargetRequest",
                type: "nvarchar(max)",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down discards every stored comment; running Up again brings the column back empty.
            migrationBuilder.DropColumn(
                name: "Comment",
                table: "WF_TargetRequest");
        }
    }
}
