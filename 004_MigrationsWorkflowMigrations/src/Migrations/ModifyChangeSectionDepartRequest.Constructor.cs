/*
 * Gives the EF Core migration class a public parameterless constructor that adds no setup of its
 * own.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.Workflow.Migrations
{
    public partial class ModifyChangeSectionDepartRequest : Migration
    {
        /// <summary>
        /// Only the implicit base Migration constructor runs here.
        /// </summary>
        public ModifyChangeSectionDepartRequest()
        {

        }
    }
}
