using System;
using System.Collections.Generic;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// A region row with the points of its outline.
    /// </summary>
    public class FingerAreaRegionModel
    {
        public int FingerAreaRegionCode { get; set; }

        public List<FingerAreaRegionPointModel> FingerAreaRegionPoints { get; set; }
    }

    public class FingerAreaRegionPointModel
    {
        public int FingerAreaRegionPointCode { get; set; }

        public int FingerAreaRegionCode { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    /// <summary>
    /// An attendance area with the points of its polygon and, where asked, its projects.
    /// </summary>
    public class FingerAreaModel
    {
        public int FingerAreaCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public string ShortName { get; set; }

        public string AreaConditions { get; set; }

        public List<FingerAreaPointModel> FingerAreaPoints { get; set; } = new List<FingerAreaPointModel>();

        public List<FingerAreaProjectModel> FingerAreaProjects { get; set; }
    }

    public class FingerAreaPointModel
    {
        public int FingerAreaPointCode { get; set; }

        public int FingerAreaCode { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    /// <summary>
    /// A project with its display names, the project name joined with its code.
    /// </summary>
    public class FingerAreaProjectModel
    {
        public int FingerAreaProjectsCode { get; set; }

        public string ArabicName { get; set; }

        public string Name { get; set; }
    }

    public class FingerAreaUnitModel
    {
        public int FingerAreaUnitCode { get; set; }

        public int FingerAreaProjectCode { get; set; }

        public string UnitCode { get; set; }

        public string UnitNumber { get; set; }
    }

    /// <summary>
    /// A GPS punch; FingerAreaCode is null until the punch is put in an area.
    /// </summary>
    public class FingerAreaCheckPointLogModel
    {
        public int FingerAreaCheckPointLogCode { get; set; }

        public int EmployeeCode { get; set; }

        public int DirectionType { get; set; }

        public DateTime CheckDateTime { get; set; }

        public string DeviceMacAddress { get; set; }

        public int? FingerAreaCode { get; set; }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public bool IsCheckPointInPolygon { get; set; }

        public string CheckPointURL { get; set; }

        public DateTime? ModificationDate { get; set; }

        public int? ModifiedBy { get; set; }
    }

    public class MobileDeviceModel
    {
        public int MobileDeviceCode { get; set; }

        public int SecurityUserCode { get; set; }

        public string DeviceId { get; set; }
    }

    /// <summary>
    /// A punch row of the punch reports, with its area, cost centre and employee names, and the
    /// full match count of a paged search.
    /// </summary>
    public class EmployeeFingerAreaPointgModel
    {
        public int FingerAreaCheckPointLogCode { get; set; }

        public int EmployeeCode { get; set; }

        public int DirectionType { get; set; }

        public DateTime CheckDateTime { get; set; }

        public string DeviceMacAddress { get; set; }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public int? FingerAreaCode { get; set; }

        public string FingerAreaNameAr { get; set; }

        public string FingerAreaNameEn { get; set; }

        public int? CostCenter { get; set; }

        public string CostCenterNameEn { get; set; }

        public string CostCenterNameAr { get; set; }

        public string EmployeeNameEn { get; set; }

        public string EmployeeNameAr { get; set; }

        public string SectionCode { get; set; }

        public string CheckPointURL { get; set; }

        public int TotalCount { get; set; }
    }

    /// <summary>
    /// The project, unit and tasks chosen for a project log.
    /// </summary>
    public class FingerAreaLogsModel
    {
        public int FingerAreaLogId { get; set; }

        public int? FingerAreaProjectsCode { get; set; }

        public int? FingerAreaUnitCode { get; set; }

        public List<FingerAreaLogTasksModel> FingerAreaLogTasks { get; set; }
    }

    public class FingerAreaLogTasksModel
    {
        public int PositionTasksCode { get; set; }
    }

    /// <summary>
    /// An open project log with its login punch time, project, unit and area names, and tasks.
    /// </summary>
    public class FingerAreaLogsReturnLogInModel
    {
        public int FingerAreaLogId { get; set; }

        public int LoginId { get; set; }

        public int? LogoutId { get; set; }

        public int? FingerAreaProjectsCode { get; set; }

        public int? FingerAreaUnitCode { get; set; }

        public DateTime? CheckDateTime { get; set; }

        public string ProjectName { get; set; }

        public string UnitCode { get; set; }

        public string UnitNumber { get; set; }

        public string FingerAreaName { get; set; }

        public List<FingerAreaLogTasksReturnLogInModel> FingerAreaLogTasks { get; set; }
    }

    public class FingerAreaLogTasksReturnLogInModel
    {
        public int FingerAreaLogId { get; set; }

        public int PositionTasksCode { get; set; }

        public string PositionTasksName { get; set; }
    }

    /// <summary>
    /// A punch put in an area from the mobile, with the project, unit and comma list of task codes
    /// of the log it opens.
    /// </summary>
    public class FingerAreaCustomeDataModel
    {
        public int FingerAreaCheckPointLogCode { get; set; }

        public int? FingerAreaCode { get; set; }

        public int? FingerAreaProjectsCode { get; set; }

        public int? FingerAreaUnitCode { get; set; }

        public string PositionTaskCodes { get; set; }
    }
}
