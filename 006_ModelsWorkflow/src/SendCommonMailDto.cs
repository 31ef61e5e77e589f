using System.Collections.Generic;

namespace Models.Workflow
{
    /// <summary>
    /// A request e-mail: its rendered template, the user it is sent for and its addressees.
    /// </summary>
    public class SendCommonMailDto
    {
        public EmailTemplateDto EmailTemplateDto { get; set; }

        public int ActionBy { get; set; }

        public List<EmployeeDto> lstMailAddresses { get; set; }

        public long RequestId { get; set; }

        public int TrackCode { get; set; }

        public int RequestTypeId { get; set; }
    }
}
