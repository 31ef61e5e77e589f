/*
 * Holds an e-mail template's subject, body, message text and optional subject-append code.
 */
namespace Models.Workflow
{
    public class EmailTemplateDto
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public string MessageTemplate { get; set; }

        public byte? SubjectAppendCode { get; set; }
    }
}
