using System;

namespace Models.Workflow
{
    /// <summary>
    /// The request type names and request date of a deleted request, for its e-mail.
    /// </summary>
    public class DataToSendToForDeletedRequest
    {
        public string RequestTypeName { get; set; }

        public string RequestTypeNameEn { get; set; }

        public DateTime RequestDate { get; set; }
    }
}
