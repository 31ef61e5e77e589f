using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{

    ///--------------------------------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// update IntrletterRequestNationality , Cod => Code
    /// </summary>
    ///--------------------------------------------------------------------------------------------------------------------------------------------
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094321_UpdateIntrletterRequestNationalityCod")]
    public partial class UpdateIntrletterRequestNationalityCod : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps the column's data, type and nullability. Code or SQL that still uses
            // NationalityCod stops working after Up.
            migrationBuilder.RenameColumn(
                name: "NationalityCod",
                table: "WF_IntroductionletterRequest",
                newName: "NationalityCode");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This is the exact inverse of Up, so rolling back restores the old name with no data
            // lost.
            migrationBuilder.RenameColumn(
                name: "NationalityCode",
                table: "WF_IntroductionletterRequest",
                newName: "NationalityCod");
        }
    }
}
