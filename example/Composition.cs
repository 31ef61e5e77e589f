using System;
using System.IO;
using System.Linq;
using AutoMapper;
using BLL.Workflow.AppServices;
using BLL.Workflow.Configrations;
using BLL.Workflow.Helper;
using DALTATO.Firebase;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Configuration;

namespace Example
{
    /// <summary>
    /// Composes the program as its host would: reads the settings file, points the data layer at
    /// the databases it names, creates the stand-in databases and builds the real classes.
    /// </summary>
    public class Composition
    {
        public IConfiguration Settings { get; }

        public string DataFolder { get; }

        public IMapper Mapper { get; }

        public Composition(string dataFolder = null)
        {
            Settings = new ConfigurationBuilder().SetBasePath(AppContext.BaseDirectory).AddJsonFile("appsettings.json").Build();
            DataFolder = Path.GetFullPath(dataFolder ?? Settings["DataFolder"]);
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
            Directory.CreateDirectory(DataFolder);
            ConnectionManager.BranchConnectionString = Setting("ConnectionStrings:Branch");
            ConnectionManager.PayrollConnectionString = Setting("ConnectionStrings:Payroll");
            foreach (var branch in Settings.GetSection("ConnectionStrings:Branches").GetChildren())
                ConnectionManager.BranchConnectionStrings[int.Parse(branch.Key)] = Setting(branch.Path);
            FirebaseNotificationSender.OutputFolder = Setting("PushNotificationFolder");
            MailSender.From = Settings["MailFrom"];
            MailSender.PickupDirectory = Setting("MailPickupDirectory");
            WFCommonRequestFunctions.AttachmentsFolder = Setting("AttachmentsFolder");
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperProfile>()).CreateMapper();
            AppConfiguration.CurrentLanguage = Enum.Parse<Languages>(Settings["CurrentLanguage"]);
            AppConfiguration.AzureStorageConnectionString = Setting("ConnectionStrings:AzureStorage");
            AppConfiguration.LocalFilesFolder = Setting("LocalFilesFolder");
            foreach (var branchId in ConnectionManager.BranchConnectionStrings.Keys.Prepend(0))
                using (var context = NewContext(branchId))
                    context.Database.EnsureCreated();
            Payroll.PayrollDatabase.Create(ConnectionManager.PayrollConnectionString);
        }

        /// <summary>
        /// A settings value with the data folder put in its place.
        /// </summary>
        public string Setting(string key)
        {
            return Settings[key].Replace("{DataFolder}", DataFolder);
        }

        /// <summary>
        /// A context on the branch database, or on another branch's database by its id.
        /// </summary>
        public WorkflowContext NewContext(int branchId = 0)
        {
            // EF Core's SQLite provider does not join a TransactionScope; the unit of work joins it
            // itself (UnitOfWork.CommitTransaction), so EF's warning about the scope is not needed.
            var options = new DbContextOptionsBuilder<WorkflowContext>().UseSqlite(ConnectionManager.GetConnectionStringByBranch(branchId))
                .ConfigureWarnings(w => w.Ignore(RelationalEventId.AmbientTransactionWarning)).Options;
            return new WorkflowContext(options);
        }

        public UnitOfWork NewUnitOfWork()
        {
            return new UnitOfWork(NewContext());
        }
    }
}
