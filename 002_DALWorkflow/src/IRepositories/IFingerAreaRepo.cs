/*
 * Declares the data access for GPS attendance areas. It covers regions and area polygons, their
 * projects and units, the punch log, registered mobile devices, and the project log-in and log-out
 * records tied to punches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.Models;

namespace DAL.Workflow.IRepositories
{
    public interface IFingerAreaRepo : IDisposable
    {
        List<FingerAreaRegionModel> GetFingerAreaRegion();
        List<FingerAreaModel> GetFingerAreaByRegion(int fingerAreaRegionCode);
        List<FingerAreaModel> GetFingerAreaWithPointLst();
        List<FingerAreaModel> GetFingerArea();
        FingerAreaModel GetFingerAreaWithProjects(int fingerAreaCode);
        List<FingerAreaUnitModel> GetFingerAreaUnitByProjects(List<int> lstProjectCode);
        List<FingerAreaUnitModel> GetFingerAreaUnitByProjectCode(int fingerAreaProjectCode);
        /// <summary>
        /// Both edit methods take the acting user first, while AddFingerAreaCheckPointLogModel
        /// takes it last; the edits return a bool and the add returns an int.
        /// </summary>
        bool EditFingerAreaCheckPointLogList(int actionBy, List<FingerAreaCheckPointLogModel> model);
        bool EditFingerAreaCheckPointLogModel(int actionBy, FingerAreaCheckPointLogModel model);
        int AddFingerAreaCheckPointLogModel(FingerAreaCheckPointLogModel model, int actionBy);
        MobileDeviceModel GetMobileDeviceBySecurityUserCode(int securityUserCode);
        bool MobileDeviceIsExist(string deviceId);
        int MobileDeviceSecuirtyUserCode(string deviceId);
        void SaveMobileDeviceId(MobileDeviceModel mobileDevice);
        List<int?> EmployeeFingerArea(int employeeCode);
        /// <summary>
        /// Takes its filters as separate arguments, while the two methods below take a
        /// RequestSearchModel.
        /// </summary>
        List<EmployeeFingerAreaPointgModel> GetEmployeeFingerAreaPoint(int? employeeCode, string sectionCode, DateTime? srchFromDate
                                                            , DateTime? srchToDate, string srchDepartment, int? srchFingerAreaCode);
        List<EmployeeFingerAreaPointgModel> GetEmployeeFingerPrintOutSideArea(RequestSearchModel search);
        /// <summary>
        /// Returns an IQueryable rather than a list, so the query runs only when the caller
        /// enumerates it and can still be paged or sorted first.
        /// </summary>
        IQueryable<EmployeeFingerAreaPointgModel> GetAllQueryable(RequestSearchModel search);
        bool SaveFingerAreaLogInProjects(FingerAreaLogsModel fingerAreaLogs);
        List<FingerAreaLogsReturnLogInModel> GetFingerAreaLogInDuringDay(int? employeeCode, DateTime? srchDate);
        bool IsEmpHaveFingerPrintInNotClosed(int employeeCode, DateTime srchDate);
        /// <summary>
        /// Pairs with UpdateFingerAreaLogout, which takes the log id and a logout id.
        /// </summary>
        int? AddFingerAreaProjectLogIn(int loginId);
        bool UpdateFingerAreaLogout(int fingerAreaLogId, int logoutId);
        int? GetFingerAreaCode(int fingerAreaLogId);
        int? AddEmployeeToFingerArea(int EmployeeCode, int FingerAreaCode);
        void updateFingerReaCodeInFingerAreaCheckPointLogs(FingerAreaCustomeDataModel model);
        List<FingerAreaProjectModel> GetFingerAreaProjectsByFingerAreaCode(int fingerAreaCode);
    }
}
