using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20240730124539_ModifyTableTimePermissionsTypeAddColumnIsAttachmentRequired")]
    public partial class ModifyTableTimePermissionsTypeAddColumnIsAttachmentRequired : Migration
    {
    }
}
