using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20211115123443_IncreaseBasicDataNamesLengthAndAddResearchProfileURL")]
    public partial class IncreaseBasicDataNamesLengthAndAddResearchProfileURL : Migration
    {
        /// <summary>
        /// The column is nullable, so existing research profiles need no value.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The basic-data tables whose names grow are not named, so only the URL column is
            // added; 250 is PropertiesLengthFields.LinkOrUrlMaxLength.
            migrationBuilder.AddColumn<string>(
                name: "ResearchProfileURL",
                table: "Academic_ResearchProfile",
                type: "nvarchar(250)",
                maxLength: 250,
                nullable: true);
        }

        /// <summary>
        /// Removing the column deletes any stored profile URLs. Applying Up again does not bring
        /// them back.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ResearchProfileURL",
                table: "Academic_ResearchProfile");
        }
    }
}
