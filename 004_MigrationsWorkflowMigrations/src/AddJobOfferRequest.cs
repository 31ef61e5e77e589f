#pragma warning disable 1591

namespace Migrations.Workflow.Migrations
{
    using DAL.Workflow.ApplicationContext;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(WorkflowContext))]
    [Migration("20230706095359_AddJobOfferRequest")]
    public partial class AddJobOfferRequest : Migration
    {
    }
}

#pragma warning restore 1591
