#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.Workflow.Migrations
{
    using DAL.Workflow.ApplicationContext;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094315_ModifyGeneralRequestTypeAddIsAttachmentMandatoryColumn")]
    public partial class ModifyGeneralRequestTypeAddIsAttachmentMandatoryColumn : Migration {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-null with a default of false, so existing request types become not
            // mandatory without a separate update step.
            migrationBuilder.AddColumn<bool>(
                name: "IsAttachmentMandatory",
                table: "GeneralRequestTypes",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // EF Core's SQL Server provider drops the column's default constraint before it drops
            // the column.
            migrationBuilder.DropColumn(
                name: "IsAttachmentMandatory",
                table: "GeneralRequestTypes");
        }
    }
}
