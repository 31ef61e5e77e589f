/*
 * Entity Framework Core migration for the workflow context that adds a required one-byte
 * ContractType column to Academic_ResearchProfile in Up and removes it in Down.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20210601134647_UpdateResearchProfAddContractType")]
    public partial class UpdateResearchProfAddContractType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, the default of 0 fills it for rows that already
            // exist.
            migrationBuilder.AddColumn<byte>(
                name: "ContractType",
                table: "Academic_ResearchProfile",
                type: "tinyint",
                nullable: false,
                defaultValue: (byte)0);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses its stored values, and running Up again sets every row
            // back to 0.
            migrationBuilder.DropColumn(
                name: "ContractType",
                table: "Academic_ResearchProfile");
        }
    }
}
