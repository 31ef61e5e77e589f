using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A signature track, with the user types mailed once a request's track ends (a comma list of
    /// user-type codes) and the templates of those mails.
    /// </summary>
    [Table("WF_Track")]
    public class Track
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int TrackCode { get; set; }

        public string Name { get; set; }

        public string SendEmailAfterTrackToUserTypes { get; set; }

        public bool SkippSendEmailAfterTrack { get; set; }

        public int? EmailUserTypeAfterTrackTemplateCode { get; set; }

        public int? EmailUserTypeRefusedAfterTrackTemplateCode { get; set; }
    }
}
