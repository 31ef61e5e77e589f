/*
 * Gives the partial EF Core migration class an explicit public parameterless constructor that does
 * nothing but call the base Migration constructor.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class AddMobileDevicesTableByScript : Migration
    {
        /// <summary>
        /// EF Core creates migration types by reflection, which needs a public parameterless
        /// constructor.
        /// </summary>
        public AddMobileDevicesTableByScript()
            : base()
        {
        }
    }
}
