/*
 * Gives the Entity Framework Core migration class AddScopusCategor an empty public parameterless
 * constructor.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Migrations.Workflow.Migrations 
{
    public partial class AddScopusCategor : Migration
    {
        /// <summary>
        /// The empty body adds no setup of its own beyond the implicit base Migration constructor
        /// call.
        /// </summary>
        public AddScopusCategor()
        {
        }
    }
}
