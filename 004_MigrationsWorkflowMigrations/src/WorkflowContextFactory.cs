using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.Extensions.Configuration;

namespace Migrations.Workflow
{
    /// <summary>
    /// Builds WorkflowContext for the EF Core tools (dotnet ef) on SQL Server, with this assembly
    /// as the migrations assembly and the connection string of migrationsettings.json. Writing the
    /// migration script contacts no server.
    /// </summary>
    public class WorkflowContextFactory : IDesignTimeDbContextFactory<WorkflowContext>
    {
        public WorkflowContext CreateDbContext(string[] args)
        {
            IConfiguration settings = new ConfigurationBuilder().SetBasePath(AppContext.BaseDirectory).AddJsonFile("migrationsettings.json").Build();
            var options = new DbContextOptionsBuilder<WorkflowContext>()
                .UseSqlServer(settings.GetConnectionString("Workflow"), sqlServer => sqlServer.MigrationsAssembly(typeof(WorkflowContextFactory).Assembly.GetName().Name))
                .Options;
            return new WorkflowContext(options);
        }
    }
}
