using System;
using System.Linq;
using DAL.Workflow.Entities;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.IRepositories;

namespace DAL.Workflow.Repositories
{
    public partial class WfCommenRepo : IWfCommenRepo
    {
        private WorkflowContext _context;
        public WfCommenRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        /// <summary>
        /// The template of the code for the employee's level, or the code's level-0 template when
        /// the level has none. The request type and track are taken as the callers pass them;
        /// templates are kept by code and level.
        /// </summary>
        public EmailTemplate GetEmailTemplate(int templateCode, byte levelCode = 0, int? requestTypeId = null, int trackCode = 0)
        {
            return _context.EmailTemplates.FirstOrDefault(p => p.EmailTemplateCode == templateCode && p.LevelCode == levelCode)
                ?? _context.EmailTemplates.FirstOrDefault(p => p.EmailTemplateCode == templateCode && p.LevelCode == 0);
        }

        public EmailTemplate GetEmailTemplateByCode(int templateCode)
        {
            return _context.EmailTemplates.FirstOrDefault(p => p.EmailTemplateCode == templateCode);
        }

        public WfRequestType GetRequestType(int requestTypeId)
        {
            return _context.WfRequestTypes.FirstOrDefault(p => p.RequestTypeId == requestTypeId);
        }

        public MobileNotificationTemplate GetTemplateByNotificationTypeForRequest(int notificationTemplateCode, int requestType, int trackCode = 0)
        {
            return _context.MobileNotificationTemplates.FirstOrDefault(p => p.NotificationTemplateCode == notificationTemplateCode && p.RequestType == requestType);
        }
    }
}
