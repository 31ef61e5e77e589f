/*
 * Declares the employee repository, generic over the employee type it returns. It covers profile,
 * salary, location, replacement and guarantor look-ups, and attendance minutes. Several members
 * come in pairs, one taking an explicit connection string and one without.
 */
using System;
using System.Collections.Generic;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;

namespace DAL.Workflow.IRepositories
{
    public interface IEmployeeRepo<T> : IDisposable
    {
        T GetById(int employeeCode);
        SecurityUser GetEmployeeTargetByUser(int? userId, string connection);
        SecurityUser GetEmployeeTargetByUser(int? userId);
        T GetEmployeeTargetByEmployee(int? employeeCode, string connection);
        EmployeeInfo GetEmployeeInfo(int employeeId, Languages LanguageId, int branchId = 0);
        EmployeeInfo GetEmployeeInfo(int employeeId, string connection);
        DateTime? GetEmployeeHiringDate(int employeeId);
        string GetEmployeeGeneralTypeName(int generalTypeCode, Languages LanguageId);
        bool? GetEmployeeGender(int employeeId);
        DateTime? GetEmployeeContractExpireDate(int employeeId);
        /// <summary>
        /// Takes a list of replacement codes and returns the matching employees as the generic
        /// type.
        /// </summary>
        List<T> GetEmployeesByReplacementEmployeeCode(List<int> rplacementEmployeeCode);
        string GetEmpInfoByVacReplacement(int? empCode, byte vacEmployeeReplacementType);
        double? GetEmployeeStandardNet(int empCode);
        string GetEmpInfoByWFGuarantor(int? empCode, byte EmpGuarantorType);
        /// <summary>
        /// Both candidate searches take the same filter, but their two location flags come in
        /// opposite order, so match arguments by name, not by position.
        /// </summary>
        List<T> GetEmployeesReplacement(EmployeeSearch employeeSearch, string country, bool isLocationMandatory, bool isSearchByLocation);
        List<T> GetEmployeesGuarantor(EmployeeSearch employeeSearch, string country, bool isByLocation, bool isLocationMandatory);
        List<byte> GetEmpLocations(int empCode, byte empLocation, bool isLocationMandatory);
        List<byte> GetEmpLocationsByUserCode(int SecUserCode);
        List<SalaryItem> GetEmployeeSalaryDetails(int? empCode, Languages LanguageId);
        EmployeeOverTimeAttandace GetEmployeeOverTimeMinutes(int employeeId, DateTime requestDate, int startPeriodTransaction);
        byte? GetEmployeeLocationCode(int employeeId);
        string GetEmployeeSectionCode(int employeeId);
        string GetEmployeePosition(int employeeId);
        int? GetEmployeeType(int employeeId, int userType, int? userId = null);
        /// <summary>
        /// Returns the minutes as its result and gives the shift bounds back as strings through
        /// fromTime and toTime.
        /// </summary>
        int GetEmployeeWorkMinutes(int employeeId, DateTime day, int startPeriodTransaction, out string fromTime, out string toTime);
    }
}
