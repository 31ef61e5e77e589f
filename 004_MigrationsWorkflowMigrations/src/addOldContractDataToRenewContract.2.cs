using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Migrations.Workflow.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;


    [DbContext(typeof(DAL.Workflow.ApplicationContext.WorkflowContext))]
    [Migration("20231218091002_addOldContractDataToRenewContract")]

    public partial class addOldContractDataToRenewContract : Migration
    {

    }
}
#pragma warning restore 612, 618
