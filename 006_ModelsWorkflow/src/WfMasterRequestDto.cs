/*
 * Shapes for moving a workflow master request between layers. The root class holds the request's
 * codes, its creator and date, a link to its request type, a link to its parent request and one
 * detail object for each kind of request. The detail classes name divisions, departments and
 * sections through OrganizationUnitDto, which carries an English and an Arabic name.
 */
using System;

namespace Models.Workflow
{
    /// <summary>
    /// A master request with its request type, its parent request and the detail of its kind.
    /// </summary>
    public class WfMasterRequestDto
    {
        /// <summary>
        /// Nullable, so a request can be carried before it has a code.
        /// </summary>
        public int? MasterRequestCode { get; set; }

        public int RequestTypeCode { get; set; }

        public int MainType { get; set; }

        public int CreatedBy { get; set; }

        public DateTime? RequestDate { get; set; }

        public WfRequestTypeDto RequestTypeCodeNavigation { get; set; }

        /// <summary>
        /// This property has the same type as its owner, so parent requests nest to any depth, and
        /// a null reference ends the chain.
        /// </summary>
        public WfMasterRequestDto ParentRequestNavigation { get; set; }

        public ChangeSectionDepartRequestDto ChangeSectionDepartRequest { get; set; }

        public ReimbursementRequestDto ReimbursementRequest { get; set; }

        public ManpowerBudgetRequestDto WF_ManpowerBudgetRequestNavigations { get; set; }

        public FingerAreaEmployeeRequestDto FingerAreaEmployeeRequestNavigations { get; set; }
    }

    /// <summary>
    /// A division, department or section by its English and Arabic names.
    /// </summary>
    public class OrganizationUnitDto
    {
        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }

    public class ChangeSectionDepartRequestDto
    {
        public string SectionCode { get; set; }

        /// <summary>
        /// The old and new divisions and departments sit side by side. Each one is a separate
        /// OrganizationUnitDto with both of its names.
        /// </summary>
        public OrganizationUnitDto OldDivisionCodeNavigation { get; set; }

        public OrganizationUnitDto NewDivisionCodeNavigation { get; set; }

        public OrganizationUnitDto OldDepartmentCodeNavigation { get; set; }

        public OrganizationUnitDto NewDepartmentCodeNavigation { get; set; }

        public OrganizationUnitDto SectionCodeNavigation { get; set; }
    }

    public class ReimbursementRequestDto
    {
        public string MemberNumber { get; set; }
    }

    public class ManpowerBudgetRequestDto
    {
        public byte Period { get; set; }

        public int PYear { get; set; }

        public OrganizationUnitDto SectionCodeNavigation { get; set; }
    }

    public class FingerAreaEmployeeRequestDto
    {
        /// <summary>
        /// All four codes are nullable, so any of them can be left unset.
        /// </summary>
        public int? FingerAreaCode { get; set; }

        public int? FingerAreaCheckPointLogCode { get; set; }

        public int? UnitCode { get; set; }

        public int? ProjectCode { get; set; }
    }
}
