/*
 * Gathers for one screen the request, the employee, the final signature and the figures worked out
 * around them, as settable properties with no logic of their own; times travel as strings, not
 * TimeSpan.
 */
using Models.Workflow.BasicData.Dto;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>
    /// What a final signer sees of a request: the request, the employee, the shift and attendance
    /// window, the minutes and factors, and the signature with its actual minutes.
    /// </summary>
    public class OverTimeFinalSigDetailsDto
    {
        public OverTimeRequestDto OverTimeRequest { get; set; }

        public EmployeeInfoOutPutDto EmployeeInfo { get; set; }

        public OverTimeRequestFinalSignatureDto OverTimeRequestFinalSignature { get; set; }

        public string OvertimeTypeName { get; set; }

        public string OverTimeDependOnName { get; set; }

        public string ShiftName { get; set; }

        public string ShiftFromTime { get; set; }

        public string ShiftToTime { get; set; }

        public string OverTimeFromAttandance { get; set; }

        public string OverTimeToAttandance { get; set; }

        /// <summary>
        /// These plain doubles default to 0, so unlike the signature's nullable ActualMinutes an
        /// unset figure here reads as 0.
        /// </summary>
        public double OverMinutes { get; set; }

        public double OverMinutesMorning { get; set; }

        public double OverMinutesEvening { get; set; }

        public double AttandanceOverMinutesMorning { get; set; }

        public double AttandanceOverMinutesEvening { get; set; }

        public string MsgOverTimeDependOn { get; set; }

        public string DependOnTimeFrom { get; set; }

        public string DependOnTimeTo { get; set; }

        /// <summary>
        /// Both flags read false when the builder leaves them unset.
        /// </summary>
        public bool SignatureApprovedCommentMandatory { get; set; }

        public bool SignatureRefusedComentMandatory { get; set; }

        public string ErrorMessage { get; set; }

        public bool CantEdit { get; set; }

        /// <summary>
        /// The three factors sit beside OverMinutes and its morning and evening parts, but each is
        /// set on its own and nothing here ties them together.
        /// </summary>
        public double Factor { get; set; }

        public double FactorMorning { get; set; }

        public double FactorEvening { get; set; }

        public double BalanceDueDay { get; set; }
    }
}
