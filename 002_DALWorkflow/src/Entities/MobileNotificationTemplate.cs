using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A push-notification template of one notification type for one request type, with Razor
    /// sources of its English and Arabic bodies.
    /// </summary>
    [Table("MobileNotificationTemplate")]
    public class MobileNotificationTemplate
    {
        [Key]
        public int MobileNotificationTemplateId { get; set; }

        public int NotificationTemplateCode { get; set; }

        public int RequestType { get; set; }

        public string Title { get; set; }

        public string Arabic_Title { get; set; }

        public string Body { get; set; }

        public string Arabic_Body { get; set; }
    }
}
