/*
 * Adds the e-mail template, request type and mobile-notification template sets to the partial
 * WorkflowContext, each a virtual DbSet over its entity's table.
 */
using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public virtual DbSet<EmailTemplate> EmailTemplates { get; set; }
        public virtual DbSet<WfRequestType> WfRequestTypes { get; set; }
        public virtual DbSet<MobileNotificationTemplate> MobileNotificationTemplates { get; set; }
    }
}
