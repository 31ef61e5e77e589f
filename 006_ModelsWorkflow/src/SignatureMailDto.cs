namespace Models.Workflow
{
    /// <summary>
    /// The e-mails of a saved signature: the decision's template, the next signer's template (null
    /// without a next signer) and the after-track template, with who signed and the request they
    /// are about.
    /// </summary>
    public class SignatureMailDto
    {
        public int EmployeeId { get; set; }

        public int RequestCreatedBy { get; set; }

        public int NextUserTrackCode { get; set; }

        public int UserId { get; set; }

        public long RequestId { get; set; }

        public int RequestTypeId { get; set; }

        public int TrackCode { get; set; }

        public byte Approved { get; set; }

        public byte DepartmentApproval { get; set; }

        public EmailTemplateDto emailTemplate { get; set; }

        public EmailTemplateDto sendingEmailTemplate { get; set; }

        public EmailTemplateDto emailTemplateAfterTrack { get; set; }
    }
}
