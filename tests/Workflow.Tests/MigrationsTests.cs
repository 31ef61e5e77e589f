using System.Linq;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.Workflow;
using Xunit;

namespace Workflow.Tests
{
    public class MigrationsTests
    {
        [Fact]
        public void TheScriptOfTheWholeChainIsWrittenWithoutAServer()
        {
            // J20: the context the EF tools get from the design-time factory, on SQL Server.
            using (WorkflowContext context = new WorkflowContextFactory().CreateDbContext(new string[0]))
            {
                var migrations = context.Database.GetMigrations().ToList();
                IMigrator migrator = context.GetService<IMigrator>();
                string script = migrator.GenerateScript();

                Assert.Equal(97, migrations.Count);
                Assert.Equal("20210114122810_AddAcademicNewInitialization", migrations.First());
                Assert.Equal("20241017094325_updateTargetAchievementStatus", migrations.Last());
                Assert.Contains("CREATE TABLE [Academic_CoExtraCurricularActivitiesLogistics]", script);
                Assert.Contains("EXEC sp_rename N'[WF_IntroductionletterRequest].[NationalityCod]', N'NationalityCode', 'COLUMN';", script);
                // InsertQuery scripts, one of them run by a migration that had no Up before.
                Assert.Contains("CREATE TABLE [dbo].[MobileDevices](", script);
                Assert.Contains("SET IDENTITY_INSERT [dbo].[WF_TargetAchievementStatus] ON", script);
                Assert.True(script.IndexOf("[WF_TargetAchievementStatus] ON") < script.IndexOf("Name=N'Not Achieved'"));
                Assert.Contains("VALUES (N'20241017094325_updateTargetAchievementStatus'", script);
                // Link columns of the key types they reference; activities that have no logistics
                // row keep a null LogisticCode under its foreign key.
                Assert.Contains("[CoExtraCurricularActivityCode] int NOT NULL", script);
                Assert.Contains("ADD [LogisticCode] int NULL;", script);
                // Rolling back leaves the database collation, which no Up set, as it is.
                Assert.DoesNotContain("COLLATE", migrator.GenerateScript("20210328144919_AddAcademicRelevanceTypes", "20210209120922_AddForeignKeyOnCancelRequestNumber")
                    + migrator.GenerateScript("20210114122810_AddAcademicNewInitialization", Migration.InitialDatabase));
            }
        }
    }
}
