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
    }
}
