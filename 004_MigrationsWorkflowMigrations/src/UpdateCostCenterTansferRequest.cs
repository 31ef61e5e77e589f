using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class UpdateCostCenterTansferRequest : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// EF Core migration tooling instantiates migrations through this parameterless
        /// constructor.
        /// </summary>
        public UpdateCostCenterTansferRequest()
            : base()
        {
        }
    }
}
