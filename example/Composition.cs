using System;
using System.IO;
using AutoMapper;
using BLL.Workflow.Configrations;
using BLL.Workflow.Helper;
using DALTATO.Firebase;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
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
            FirebaseNotificationSender.OutputFolder = Setting("PushNotificationFolder");
            MailSender.From = Settings["MailFrom"];
            MailSender.PickupDirectory = Setting("MailPickupDirectory");
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperProfile>()).CreateMapper();
            AppConfiguration.CurrentLanguage = Enum.Parse<Languages>(Settings["CurrentLanguage"]);
            using (var context = NewContext())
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

        public WorkflowContext NewContext()
        {
            var options = new DbContextOptionsBuilder<WorkflowContext>().UseSqlite(ConnectionManager.BranchConnectionString).Options;
            return new WorkflowContext(options);
        }

        public UnitOfWork NewUnitOfWork()
        {
            return new UnitOfWork(NewContext());
        }
    }
}
