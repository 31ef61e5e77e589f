/*
 * A request type with its English and Arabic names, and whether an approving or a refusing
 * signature must carry a comment.
 */
namespace Models.Workflow
{
    public class WfRequestTypeDto
    {
        public int RequestTypeId { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public bool SignatureApprovedCommentMandatory { get; set; }

        public bool SignatureRefusedComentMandatory { get; set; }
    }
}
