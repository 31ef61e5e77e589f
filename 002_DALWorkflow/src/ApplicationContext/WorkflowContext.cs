using System;
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// The workflow database. Whoever composes the program chooses the provider through the
    /// options: SQL Server in production and for the migrations, SQLite for the stand-in.
    /// </summary>
    public partial class WorkflowContext : DbContext
    {
        public WorkflowContext(DbContextOptions<WorkflowContext> options) : base(options)
        {
        }

        public virtual DbSet<OvertimeType> OvertimeTypes { get; set; }

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // SQLite, the stand-in for SQL Server, compares times and amounts only as text and
            // real numbers.
            if (Database.ProviderName == "Microsoft.EntityFrameworkCore.Sqlite")
            {
                configurationBuilder.Properties<TimeSpan>().HaveConversion<string>();
                configurationBuilder.Properties<decimal>().HaveConversion<double>();
            }
        }
    }
}
