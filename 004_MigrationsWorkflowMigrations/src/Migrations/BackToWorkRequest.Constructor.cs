/*
 * Gives the EF Core migration BackToWorkRequest an explicit parameterless constructor, with
 * missing-documentation warnings switched off around it.
 */
#pragma warning disable CS1591
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class BackToWorkRequest : Migration
    {
        /// <summary>
        /// The empty body leaves all setup to the implicitly called Migration base constructor.
        /// </summary>
        public BackToWorkRequest() { }
    }
}
#pragma warning restore CS1591
