/*
 * Registers an EF Core migration for WorkflowContext that applies a raw SQL script from
 * InsertQuery on upgrade.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20231129130159_AddMobileDevicesTableByScript")]
    public partial class AddMobileDevicesTableByScript : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Passing false keeps the script inside the migration's transaction.
            migrationBuilder.Sql(InsertQuery.AddFingerAreaMobileDevicesTable(), false);
        }

        /// <summary>
        /// With no statements here, reverting leaves the script's changes in place.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
