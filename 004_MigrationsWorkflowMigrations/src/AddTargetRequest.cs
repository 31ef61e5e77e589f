using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
	[DbContext(typeof(WorkflowContext))]
	[Migration("20220724134409_AddTargetRequest")]
	public partial class AddTargetRequest : Microsoft.EntityFrameworkCore.Migrations.Migration
	{
	}
}
