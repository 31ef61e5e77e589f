/*
 * Gives the partial migration class an explicit public parameterless constructor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    public partial class ChangeSectionDepartRequest : Migration
    {
        /// <summary>
        /// Adds no setup of its own beyond the base Migration constructor.
        /// </summary>
        public ChangeSectionDepartRequest()
            : base()
        {
        }
    }
}
