using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Logging
{
    /// <summary>
    /// One audited change of a saved row (Added, Modified or Deleted), with the user, address and
    /// menu of the action once it is logged.
    /// </summary>
    [Table("AuditData")]
    public class AuditDataModel
    {
        [Key]
        public long AuditDataId { get; set; }

        public string TableName { get; set; }

        public string Action { get; set; }

        public string KeyValues { get; set; }

        public string NewValues { get; set; }

        public int UserCode { get; set; }

        public string IPAddress { get; set; }

        public int MenuCode { get; set; }

        public DateTime ActionDate { get; set; }
    }
}
