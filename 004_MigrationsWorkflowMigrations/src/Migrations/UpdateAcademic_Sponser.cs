using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
	[DbContext(typeof(WorkflowContext))]
	[Migration("20210801124606_UpdateAcademic_Sponser")]
	public partial class UpdateAcademic_Sponser : Migration
	{
		/// <summary>
		/// The migration tooling creates this class through a public parameterless constructor, so
		/// keep one.
		/// </summary>
		public UpdateAcademic_Sponser()
		{ }

		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// The name states no change to Academic_Sponsers, and nothing records one.
		}
	}
}
