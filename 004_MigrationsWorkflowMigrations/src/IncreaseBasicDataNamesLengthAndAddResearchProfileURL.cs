using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20211115123443_IncreaseBasicDataNamesLengthAndAddResearchProfileURL")]
    public partial class IncreaseBasicDataNamesLengthAndAddResearchProfileURL : Migration
    {
    }
}
