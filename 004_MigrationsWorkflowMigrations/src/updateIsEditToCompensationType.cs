using Microsoft.EntityFrameworkCore.Infrastructure;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(WorkflowContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20240801092230_updateIsEditToCompensationType")]
    public partial class updateIsEditToCompensationType : Migration
    {
    }
}
