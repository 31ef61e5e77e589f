using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>
    /// One vacation line of an employee. The lines saved together for one employee share a unit
    /// number, which is the combined request the user sees.
    /// </summary>
    [Table("WF_VacationRequest")]
    public class VacationRequest
    {
        [Key]
        public long VacationRequestId { get; set; }

        public double UnitNumber { get; set; }

        public int EmployeeId { get; set; }

        public byte VacationTypeId { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public byte DaysCount { get; set; }

        /// <summary>
        /// The hours of a vacation by time; null for whole days.
        /// </summary>
        public TimeSpan? TimeFrom { get; set; }

        public TimeSpan? TimeTo { get; set; }

        public int? Period { get; set; }

        public int TrackCode { get; set; }

        public int? ReplacementEmployeeCode { get; set; }

        public int? MissionPlaceCode { get; set; }

        public string MissionPlaceCodeStr { get; set; }

        public DateTime AddDate { get; set; }

        public string AddDateHijri { get; set; }

        public int AddBy { get; set; }

        public int? ModifiedBy { get; set; }

        public byte MainType { get; set; }

        /// <summary>
        /// 0 while the request is pending, 1 approved, 2 refused.
        /// </summary>
        public byte FinalApproval { get; set; }

        public virtual ICollection<VacationRequestSignature> VacationRequestSignatures { get; set; } = new List<VacationRequestSignature>();

        public virtual ICollection<VacationRequestReplacement> VacationRequestReplacements { get; set; } = new List<VacationRequestReplacement>();
    }

    /// <summary>
    /// One approver's step on a vacation request; Approved is 0 pending, 1 approved, 2 refused.
    /// </summary>
    [Table("WF_VacationRequestSignature")]
    public class VacationRequestSignature
    {
        [Key]
        public long VacationRequestSignatureId { get; set; }

        public long VacationRequestId { get; set; }

        public int UserCode { get; set; }

        public int StepNumber { get; set; }

        public byte Approved { get; set; }
    }

    /// <summary>
    /// The replacement employee of a vacation request, who approves it in place of the signature
    /// chain when the WFReplacementApprove setting is on.
    /// </summary>
    [Table("WF_VacationRequestReplacement")]
    public class VacationRequestReplacement
    {
        [Key]
        public long VacationRequestReplacementId { get; set; }

        public long VacationRequestId { get; set; }

        public int ReplacementEmployeeCode { get; set; }

        public int UserCode { get; set; }

        public byte Approved { get; set; }
    }

    /// <summary>
    /// A file attached to a request, by request id and request type.
    /// </summary>
    [Table("WF_RequestsFiles")]
    public class RequestsFile
    {
        [Key]
        public long RequestsFileId { get; set; }

        public double RequestId { get; set; }

        public int RequestTypeCode { get; set; }

        public string FileName { get; set; }
    }

    /// <summary>
    /// A signature step of a permission request.
    /// </summary>
    [Table("WF_PermissionRequestSignature")]
    public class PermissionRequestSignature
    {
        [Key]
        public long PermissionRequestSignatureId { get; set; }

        public long PermissionRequestId { get; set; }

        public int StepNumber { get; set; }
    }

    /// <summary>
    /// A vacation taken and booked in the HR system, by vacation code.
    /// </summary>
    [Table("LeaveTransaction")]
    public class LeaveTransaction
    {
        [Key]
        public int LeaveTransactionId { get; set; }

        public int EmployeeCode { get; set; }

        public int VacationCode { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public double DaysCount { get; set; }
    }

    /// <summary>
    /// The approval track of an employee for a request type, or for one vacation type of it.
    /// </summary>
    [Table("WF_EmployeeTrack")]
    public class EmployeeTrack
    {
        [Key]
        public int EmployeeTrackId { get; set; }

        public int EmployeeCode { get; set; }

        public int RequestTypeId { get; set; }

        public byte? VacationTypeId { get; set; }

        public int TrackCode { get; set; }
    }

    /// <summary>
    /// A step of an approval track and the user who signs at that step.
    /// </summary>
    [Table("WF_TrackSteps")]
    public class TrackStep
    {
        [Key]
        public int TrackStepId { get; set; }

        public int TrackCode { get; set; }

        public int StepNumber { get; set; }

        public int UserCode { get; set; }
    }
}
