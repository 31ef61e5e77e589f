using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
	[DbContext(typeof(WorkflowContext))]
	[Migration("20220724134409_AddTargetRequest")]
	public partial class AddTargetRequest : Microsoft.EntityFrameworkCore.Migrations.Migration
	{
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// UpdateTargetRequest replaces the key PK_WF_TargetRequest on MasterRequestCode made here.
			migrationBuilder.CreateTable(
				name: "WF_TargetRequest",
				columns: table => new
				{
					MasterRequestCode = table.Column<int>(type: "int", nullable: false)
				},
				constraints: table =>
				{
					// The key doubles as the foreign key, so a master request has at most one
					// target row.
					table.PrimaryKey("PK_WF_TargetRequest", x => x.MasterRequestCode);
					table.ForeignKey(
						name: "FK_WF_TargetRequest_WF_MasterRequests",
						column: x => x.MasterRequestCode,
						principalTable: "WF_MasterRequests",
						principalColumn: "MasterRequestCode",
						onDelete: ReferentialAction.Restrict);
				});

			// Nothing links this table to WF_TargetRequest, so the two tables are independent.
			migrationBuilder.CreateTable(
				name: "WF_TargetAchievementStatus",
				columns: table => new
				{
					TargetAchievementStatusCode = table.Column<int>(type: "int", nullable: false)
						.Annotation("SqlServer:Identity", "1, 1"),
					Arabic_Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
					Name = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
					Factor = table.Column<double>(type: "float", nullable: false)
				},
				constraints: table =>
				{
					table.PrimaryKey("PK_WF_TargetAchievementStatus", x => x.TargetAchievementStatusCode);
				});

			// Seeds the status rows and must stay after CreateTable. Dropping the table in Down
			// removes the seeded rows as well.
			migrationBuilder.Sql(InsertQuery.InsertQueryAchievementStatus());
		}

		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// With no foreign key between the two tables, the drops can run in either order.
			migrationBuilder.DropTable(
				name: "WF_TargetAchievementStatus");

			migrationBuilder.DropTable(
				name: "WF_TargetRequest");
		}
	}
}
