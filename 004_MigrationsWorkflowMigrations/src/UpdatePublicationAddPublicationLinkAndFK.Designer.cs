using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20210930090728_UpdatePublicationAddPublicationLinkAndFK")]
    public partial class UpdatePublicationAddPublicationLinkAndFK : Migration
    {
    }
}
