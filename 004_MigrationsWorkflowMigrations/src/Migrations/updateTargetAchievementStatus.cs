using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20241017094325_updateTargetAchievementStatus")]
    public partial class updateTargetAchievementStatus : Migration
    {
        /// <summary>
        /// Up only runs data SQL and no Down is written, so reverting does not undo the status
        /// changes.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(InsertQuery.UpdateQueryAchievementStatus());
        }
    }
}
