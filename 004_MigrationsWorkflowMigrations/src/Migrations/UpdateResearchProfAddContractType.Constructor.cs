/*
 * Gives the partial EF Core migration class a public parameterless constructor that adds no setup
 * beyond the base Migration.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DAL.Workflow.ApplicationContext;

namespace Migrations.Workflow.Migrations
{
    public partial class UpdateResearchProfAddContractType : Migration
    {
        /// <summary>
        /// The body is empty, so creating the migration needs no arguments or other state.
        /// </summary>
        public UpdateResearchProfAddContractType()
        {
        }
    }
}
