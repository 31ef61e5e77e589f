using System;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    /// <summary>
    /// A combined vacation request: the header for one employee, or for a comma list of
    /// employees, and its vacation lines. A UnitNumber of 0 marks a new request. While a line is
    /// saved its values are copied onto the header (VacationRequestId, dates, type, days).
    /// </summary>
    public class CombinedVacationRequestDto
    {
        public string EmployeeCodes { get; set; }

        public int EmployeeId { get; set; }

        public double UnitNumber { get; set; }

        public DateTime AddDate { get; set; }

        public string AddDateHijri { get; set; }

        public int AddBy { get; set; }

        public int? ModifiedBy { get; set; }

        public int TrackCode { get; set; }

        public List<CombinedVacationsRequestDetailDto> CombinedVacationsRequestDetails { get; set; } = new List<CombinedVacationsRequestDetailDto>();

        public long? VacationRequestId { get; set; }

        public bool DisplayFromSig { get; set; }

        public int? ReplacementEmployeeCode { get; set; }

        public List<RequestsFileDto> RequestsFiles { get; set; } = new List<RequestsFileDto>();

        public byte VacationTypeId { get; set; }

        public bool ShowVacationTime { get; set; }

        public bool ProvideWorkflowAtAnyTime { get; set; }

        public List<string> VacationTypeNameList { get; set; }

        public List<string> VacationTypeNameArList { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public byte DaysCount { get; set; }

        public int? Period { get; set; }

        public int? MissionPlaceCode { get; set; }

        public string MissionPlaceCodeStr { get; set; }

        public string VacationTypeName { get; set; }

        public string VacationTypeNameAr { get; set; }
    }

    /// <summary>
    /// One vacation line of a combined request; VacationRequestId is 0 for a new line.
    /// </summary>
    public class CombinedVacationsRequestDetailDto
    {
        public long VacationRequestId { get; set; }

        public byte VacationTypeId { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public string FromDateHijri { get; set; }

        public string ToDateHijri { get; set; }

        public byte DaysCount { get; set; }

        public int? Period { get; set; }

        public int? MissionPlaceCode { get; set; }

        public string MissionPlaceCodeStr { get; set; }
    }

    /// <summary>
    /// A file attached to a request; RequestsFileId is 0 for a new file.
    /// </summary>
    public class RequestsFileDto
    {
        public long RequestsFileId { get; set; }

        public string FileName { get; set; }

        public byte[] FileContent { get; set; }

        public int RequestTypeCode { get; set; }
    }

    /// <summary>
    /// The vacation settings that the check of a combined request reads.
    /// </summary>
    public class VacationRequestConfigParameter
    {
        public bool WFWorkByVacationTracks { get; set; }

        public bool WFAllowMultipleVacationRequest { get; set; }

        public bool VacCheckCalculationWays { get; set; }

        public bool WFReplacementApprove { get; set; }

        public bool VacOverlappingVacation { get; set; }

        public int VacBalanceCalcPeriod { get; set; }
    }

    /// <summary>
    /// Whether a vacation type has a monthly maximum, and the period month of a date.
    /// </summary>
    public class CombinedVacationMaxDaysPerMonthDto
    {
        public bool HaveMaxDaysPerMonth { get; set; }

        public DateTime MonthStartDate { get; set; }

        public DateTime MonthEndDate { get; set; }
    }

    /// <summary>
    /// The fields the e-mail and notification templates of a combined request can show.
    /// </summary>
    public class CombinedVacationsRequestFields
    {
        public string EmployeeName { get; set; }
        public string EmployeeNameAr { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentNameAr { get; set; }
        public string SectionName { get; set; }
        public string SectionNameAr { get; set; }
        public string RequestDate { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string DaysCount { get; set; }
        public string VacationTypeName { get; set; }
        public string VacationTypeNameAr { get; set; }
        public string PositionName { get; set; }
        public string PositionNameAr { get; set; }
        public string EmployeeCode { get; set; }
        public string SignatoryName { get; set; }
        public string SignatoryNameAr { get; set; }
        public string ReceiverUserNameAr { get; set; }
        public string ReceiverUserNameEn { get; set; }
        public string SignatureLink { get; set; }
    }
}
