using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A request e-mail template for one template code and employee level: Razor sources of the
    /// body and the short message, and the subject with the code of what is appended to it.
    /// </summary>
    [Table("EmailTemplate")]
    public class EmailTemplate
    {
        [Key]
        public int EmailTemplateId { get; set; }

        public int EmailTemplateCode { get; set; }

        public byte LevelCode { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public string MessageTemplate { get; set; }

        public byte? SubjectAppendCode { get; set; }
    }
}
