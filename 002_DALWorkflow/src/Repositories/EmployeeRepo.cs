/*
 * Reads employee, user, organisation and salary data for workflow screens, and writes nothing. It
 * uses two paths. One is the EF Core `_context`, which works against its own database. The other
 * is `DapperDataLayer.Query` with SQL text, run on a connection string that comes from the caller,
 * from `ConnectionManager` for a branch, or from `ConnectionManager.BranchConnectionString`. The
 * methods do not depend on each other or on any call order. Most single-row lookups return null,
 * or an empty string, when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using DALTATO.Dapper;
using DALTATO.ExtensionMethods;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo : IEmployeeRepo<Employee>, IDisposable
    {
        /// <summary>
        /// Loads a user, then its employee, with two separate queries on the same caller-supplied
        /// connection, so both come from the same database.
        /// </summary>
        public SecurityUser GetEmployeeTargetByUser(int? userId, string connection)
        {
            // The user is looked up through the connection given by the caller; an unknown id
            // gives null.
            var result = DapperDataLayer.Query<SecurityUser>(connection, "SELECT *  FROM SecurityUser WHERE SecurityUserCode=@UserId", new Dictionary<string, object> { { "UserId", userId } }).FirstOrDefault();
            // The employee query runs only when a user was found and that user has an employee
            // code. Otherwise the navigation property is not set by this method.
            if (result != null && result.EmployeeCode.HasValue)
            {
                result.EmployeeCodeNavigation = DapperDataLayer.Query<Employee>(connection
                    , "SELECT *  FROM Employees WHERE EmployeeCode=@EmployeeCode", new Dictionary<string, object> { { "EmployeeCode", result.EmployeeCode } }).FirstOrDefault();
            }
            return result;
        }
        /// <summary>
        /// This overload uses the context's database and loads the user with its employee through
        /// `Include` in one query. `SingleOrDefault` throws if more than one user has the code.
        /// </summary>
        public SecurityUser GetEmployeeTargetByUser(int? userId)
        {
            return _context.SecurityUsers.Include(p => p.EmployeeCodeNavigation).SingleOrDefault(p => p.SecurityUserCode == userId);
        }

        /// <summary>
        /// Builds the reverse link to the Dapper overload above: an employee plus all users that
        /// point to it.
        /// </summary>
        public Employee GetEmployeeTargetByEmployee(int? employeeCode, string connection)
        {
            // The user list on the next line is filled with every account linked to a found
            // employee.
            var result = DapperDataLayer.Query<Employee>(connection, "SELECT *  FROM Employees WHERE EmployeeCode=@EmployeeCode", new Dictionary<string, object> { { "EmployeeCode", employeeCode } }).FirstOrDefault();
            // With null-conditional assignment, the right-hand query is evaluated only when an
            // employee was found, so an unknown code costs one query and returns null.
            result?.SecurityUsers = DapperDataLayer.Query<SecurityUser>(connection, "SELECT *  FROM SecurityUser WHERE EmployeeCode=@EmployeeCode", new Dictionary<string, object> { { "EmployeeCode", employeeCode } }).ToList();
            return result;
        }



        /// <summary>
        /// Gathers one employee's full profile from the employee row and its lookup tables in a
        /// single SQL query.
        /// </summary>
        public EmployeeInfo GetEmployeeInfo(int employeeId, Languages LanguageId, int branchId = 0)
        {
            var connection = _context.Database.GetConnectionString();
            // A `branchId` of 0, the default, keeps the context's own connection string. Any other
            // value switches to that branch's database.
            if (branchId != 0)
            {
                connection = ConnectionManager.GetConnectionStringByBranch(branchId);
            }


            // Each `CASE WHEN @LanguageId = 1` column picks `Arabic_Name` only when the numeric
            // value of `LanguageId` is 1, and `Name` otherwise. Columns with En/Ar suffixes always
            // return both languages whatever the language.
            StringBuilder employeeQuery = new StringBuilder();
            employeeQuery.AppendLine("SELECT  CASE WHEN @LanguageId = 1 THEN e.Arabic_Name ELSE e.Name END AS Name,");
            employeeQuery.AppendLine(" e.EmployeeCode,  e.Name AS English_Name,  e.Arabic_Name,  e.LevelCode,");
            employeeQuery.AppendLine(" CASE WHEN @LanguageId = 1 THEN l.Arabic_Name ELSE l.Name END AS LevelName,");
            employeeQuery.AppendLine(" CASE WHEN @LanguageId = 1 THEN d.Arabic_Name ELSE d.Name END AS DepartmentName,");
            employeeQuery.AppendLine(" d.Name AS DepartmentNameEn,  d.Arabic_Name AS DepartmentNameAr,");
            employeeQuery.AppendLine(" CASE WHEN @LanguageId = 1 THEN s.Arabic_Name ELSE s.Name END AS SectionName,");
            employeeQuery.AppendLine(" CASE WHEN @LanguageId = 1 THEN g.Arabic_Name ELSE g.Name END AS GeneralTypeName,");
            employeeQuery.AppendLine("   CASE WHEN @LanguageId = 1 THEN cc.Arabic_Name ELSE cc.Name END AS CostCenterName,");
            employeeQuery.AppendLine(" s.Name AS SectionNameEn, s.Arabic_Name AS SectionNameAr, e.BirthDate,");
            employeeQuery.AppendLine(" p.Name AS PositionName, p.Arabic_Name AS PositionNameAr,  COALESCE(dm.Name, '') AS DirectManagerName,");
            employeeQuery.AppendLine("  COALESCE(dm.Arabic_Name, '') AS DirectManagerNameAr,  e.HiringDate,  e.HiringDateHijri,");
            employeeQuery.AppendLine("  CASE WHEN @LanguageId = 1 THEN loc.Arabic_Name ELSE loc.Name END AS LocationName,");
            employeeQuery.AppendLine(" CASE WHEN @LanguageId = 1 THEN div.Arabic_Name ELSE div.Name END AS DivisionName,");
            employeeQuery.AppendLine(" CASE WHEN @LanguageId = 1 THEN n.Arabic_Name ELSE n.Name END AS NationalityName,");
            employeeQuery.AppendLine("  e.SectionCode,  e.DepartmentCode, e.DivisionCode, e.BankCode, e.LocationCode, e.GeneralTypeCode, e.CostCenter,");
            employeeQuery.AppendLine(" e.PositionCode,  e.TotalSalary,  e.Sex,   e.Mobile,  ee.ResidenceNumber, e.ContractCode,");
            employeeQuery.AppendLine(" e.ContractDate,  e.ContractExpireDate,  e.ContractExpireDateHijri,");
            employeeQuery.AppendLine(" COALESCE(e.OutofattendanceMachine, 0) AS OutofattendanceMachine,  ee.ResidenceExpireDate,");
            employeeQuery.AppendLine("  ee.ResidenceExpireDateHijri, ee.LastStartDate,  ee.LastStartDateHijri,");
            // The email on the employee's security user wins over the email stored on the
            // employee. `UserId` is null when no user is linked.
            employeeQuery.AppendLine(" COALESCE(empUser.Email, e.EMail) as EMail,empUser.SecurityUserCode as UserId");
            employeeQuery.AppendLine("  FROM Employees e");
            // Every join is LEFT, so the employee row comes back even when extension, lookup,
            // manager or user rows are missing. Those columns are then null, except the manager
            // names, which COALESCE turns into empty strings.
            employeeQuery.AppendLine("  LEFT JOIN EmployeesExtend ee ON e.EmployeeCode = ee.EmployeeExtendCode");
            employeeQuery.AppendLine(" LEFT JOIN Divisions div ON e.DivisionCode = div.DivisionCode");
            employeeQuery.AppendLine("  LEFT JOIN Departments d ON e.DepartmentCode = d.DepartmentCode");
            employeeQuery.AppendLine("  LEFT JOIN Sections s ON e.SectionCode = s.SectionCode");
            employeeQuery.AppendLine(" LEFT JOIN Nationality n ON e.NationalityCode = n.NationalityCode");
            employeeQuery.AppendLine("   LEFT JOIN Positions p ON e.PositionCode = p.PositionCode");
            employeeQuery.AppendLine("   LEFT JOIN GeneralTypes g ON e.GeneralTypeCode = g.GeneralTypeCode");
            employeeQuery.AppendLine("  LEFT JOIN Levels l ON e.LevelCode = l.LevelCode");
            employeeQuery.AppendLine(" LEFT JOIN Location loc ON e.LocationCode = loc.LocationCode");
            employeeQuery.AppendLine(" LEFT JOIN CostCenter CC ON e.CostCenter = CC.CostCenter");
            // The direct manager's names are read from the SecurityUser row whose `EmployeeCode`
            // equals `ee.ManagerCode`, not from the Employees table.
            employeeQuery.AppendLine(" LEFT JOIN SecurityUser dm ON ee.ManagerCode = dm.EmployeeCode");
            employeeQuery.AppendLine("  LEFT JOIN SecurityUser empUser ON e.EmployeeCode = empUser.EmployeeCode");
            employeeQuery.AppendLine("  WHERE e.EmployeeCode = @EmployeeId");
            // `LanguageId` is passed as its integer value because the SQL compares it with the
            // literal 1.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"EmployeeId",employeeId},
                {"LanguageId",(int)LanguageId }
            };

            // If an employee has several linked users, or the manager code matches several users,
            // the joins yield several rows. `FirstOrDefault` keeps the first in the order the
            // database returns them. No row gives null.
            return DapperDataLayer.Query<EmployeeInfo>(connection, employeeQuery.ToString(), parameters).FirstOrDefault();
        }

        /// <summary>
        /// A lighter profile on a caller-supplied connection. The joins are INNER, so an employee
        /// whose section, department or position code has no matching row returns null.
        /// `EmployeeInfo` properties not selected here keep their defaults.
        /// </summary>
        public EmployeeInfo GetEmployeeInfo(int employeeId, string connection)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(" SELECT emp.EmployeeCode as EmployeeCode,emp.Name as English_Name ,emp.Arabic_Name as Arabic_Name,emp.Email as EMail, emp.LevelCode as LevelCode");
            query.AppendLine(" , dep.Name as DepartmentNameEn,dep.Arabic_Name as DepartmentNameAr,sec.Name as SectionNameEn,sec.Arabic_Name as SectionNameAr,emp.BirthDate as BirthDate");
            query.AppendLine("  ,job.Name as PositionName,job.Arabic_Name as PositionNameAr, emp.HiringDate as HiringDate, emp.HiringDateHijri as HiringDateHijri");
            query.AppendLine("  ,emp.SectionCode as SectionCode ,emp.DepartmentCode as DepartmentCode,emp.DivisionCode as DivisionCode  ");
            query.AppendLine("  ,emp.LocationCode as LocationCode,emp.PositionCode as PositionCode,emp.TotalSalary as TotalSalary");

            query.AppendLine(" from Employees as emp ");

            query.AppendLine(" inner join Sections as sec on sec.SectionCode=emp.SectionCode ");
            query.AppendLine(" inner join Departments as dep on dep.DepartmentCode=emp.DepartmentCode");
            query.AppendLine(" inner join Positions as job on job.PositionCode=emp.PositionCode");
            query.AppendLine(" where emp.EmployeeCode =@EmployeeId");
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"EmployeeId",employeeId}
            };


            return DapperDataLayer.Query<EmployeeInfo>(connection, query.ToString(), parameters).FirstOrDefault();
        }

        public DateTime? GetEmployeeHiringDate(int employeeId)
        {
            // An unknown employee gives null, as in the gender and contract-expiry lookups below.
            return _context.Employees.FirstOrDefault(p => p.EmployeeCode == employeeId)?.HiringDate;
        }

        /// <summary>
        /// Here the language test is `LanguageId == Languages.Arabic` on the enum, evaluated in the
        /// query. An unknown type code gives null.
        /// </summary>
        public string GetEmployeeGeneralTypeName(int generalTypeCode, Languages LanguageId)
        {
            return _context.GeneralTypes.Where(p => p.GeneralTypeCode == generalTypeCode).Select(p => LanguageId == Languages.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault();
        }

        public bool? GetEmployeeGender(int employeeId)
        {
            return _context.Employees.FirstOrDefault(p => p.EmployeeCode == employeeId)?.Sex;
        }

        public DateTime? GetEmployeeContractExpireDate(int employeeId)
        {
            return _context.Employees.FirstOrDefault(p => p.EmployeeCode == employeeId)?.ContractExpireDate;
        }

        /// <summary>
        /// `Contains` on the list becomes an IN filter. An empty list returns an empty list, and
        /// codes that match no employee are simply absent.
        /// </summary>
        public List<Employee> GetEmployeesByReplacementEmployeeCode(List<int> rplacementEmployeeCode)
        {
            return _context.Employees.Where(p => rplacementEmployeeCode.Contains(p.EmployeeCode)).ToList();
        }
        /// <summary>
        /// Returns the employee's organisational unit code that matches the replacement type, so
        /// candidates can be compared on that unit. Each case runs its own one-row query.
        /// </summary>
        public string GetEmpInfoByVacReplacement(int? empCode, byte vacEmployeeReplacementType)
        {
            var result = string.Empty;
            // A type value not listed here leaves the result as an empty string. For the
            // string-typed unit columns, an unknown employee gives null.
            switch (vacEmployeeReplacementType)
            {
                case ((byte)VacEmployeeReplacementType.SameDivision):
                    result = _context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.DivisionCode;
                    break;
                case ((byte)VacEmployeeReplacementType.SameDepartment):
                    result = _context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.DepartmentCode;
                    break;
                case ((byte)VacEmployeeReplacementType.SameSection):
                    result = _context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.SectionCode;
                    break;
                case ((byte)VacEmployeeReplacementType.SameLevelProject):
                    // `LocationCode` is a nullable byte, so `Convert.ToString` takes its object
                    // overload: location 3 gives "3", and a missing employee or location gives an
                    // empty string.
                    result = Convert.ToString(_context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.LocationCode);
                    break;
                case ((byte)VacEmployeeReplacementType.SameLevelDepartment4):
                    result = Convert.ToString(_context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.Org4Code);
                    break;
                case ((byte)VacEmployeeReplacementType.SameLevelDepartment5):
                    result = Convert.ToString(_context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.Org5Code);
                    break;
                case ((byte)VacEmployeeReplacementType.SameLevelDepartment6):
                    result = Convert.ToString(_context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.Org6Code);
                    break;
                case ((byte)VacEmployeeReplacementType.SameLevelDepartment7):
                    result = Convert.ToString(_context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.Org7Code);
                    break;
                case ((byte)VacEmployeeReplacementType.SameLevelDepartment8):
                    result = Convert.ToString(_context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.Org8Code);
                    break;
                case ((byte)VacEmployeeReplacementType.SameLevelDepartment9):
                    result = Convert.ToString(_context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.Org9Code);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Read from EmployeesExtend, keyed by the employee code. A missing extension row gives
        /// null.
        /// </summary>
        public double? GetEmployeeStandardNet(int empCode)
        {
            return _context.EmployeesExtend.FirstOrDefault(p => p.EmployeeExtendCode == empCode)?.StandardNet;
        }



        /// <summary>
        /// Same pattern as the replacement lookup but with three guarantor levels. Any other type
        /// value returns an empty string.
        /// </summary>
        public string GetEmpInfoByWFGuarantor(int? empCode, byte EmpGuarantorType)
        {
            var result = string.Empty;
            switch (EmpGuarantorType)
            {
                case ((byte)SharedKernel.Global.EmpGuarantorType.Division):
                    result = _context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.DivisionCode;
                    break;
                case ((byte)SharedKernel.Global.EmpGuarantorType.Department):
                    result = _context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.DepartmentCode;
                    break;
                case ((byte)SharedKernel.Global.EmpGuarantorType.Section):
                    result = _context.Employees.FirstOrDefault(p => p.EmployeeCode == empCode)?.SectionCode;
                    break;

            }
            return result;
        }
        /// <summary>
        /// Lists possible replacements: employees in any listed section, department or division
        /// (the three lists are OR-ed), filtered by active status and by location.
        /// </summary>
        public List<Employee> GetEmployeesReplacement(EmployeeSearch employeeSearch, string country, bool isLocationMandatory, bool isSearchByLocation)
        {
            // The active status codes are read from the branch database first and passed into the
            // EF query as an in-memory list. For countries other than "EG", an empty list means no
            // employee qualifies.
            var statusList = DapperDataLayer.Query<int>(ConnectionManager.BranchConnectionString, "SELECT HRStatusCode from HRStatus where HRActive=1").ToList();
            // For "EG" the `Active` column is compared with `HRActive.Active`. Elsewhere
            // `HrstatusCode` must be in the loaded status list.
            return _context.Employees.Include(p => p.SecurityUsers).Where(p => employeeSearch.SectionCode.Contains(p.SectionCode) || employeeSearch.DepartmentCode.Contains(p.DepartmentCode) || employeeSearch.DivisionCode.Contains(p.DivisionCode))
                .Where(p => country == "EG" ? p.Active == (int)HRActive.Active : statusList.Contains(p.HrstatusCode.Value))
                .WhereIf(isSearchByLocation, p => p.LocationCode == employeeSearch.LocationCode)
                .WhereIf(!isSearchByLocation, p => isLocationMandatory ? (employeeSearch.LocationCode == null || p.LocationCode == employeeSearch.LocationCode) : (p.LocationCode != null))
                .Select(s => new Employee
                {
                    EmployeeCode = s.EmployeeCode,
                    Name = s.EmployeeCode + " - " + s.Name,
                    ArabicName = s.EmployeeCode + " - " + s.ArabicName,
                    PositionCode = s.PositionCode
                }).ToList();
        }

        /// <summary>
        /// Lists possible guarantors. When `isByLocation` is set, the unit filter and the
        /// mandatory-location rule are skipped, and employees are matched only by membership in
        /// `LocationCodeList`.
        /// </summary>
        public List<Employee> GetEmployeesGuarantor(EmployeeSearch employeeSearch, string country, bool isByLocation, bool isLocationMandatory)
        {
            var statusList = DapperDataLayer.Query<int>(ConnectionManager.BranchConnectionString, "SELECT HRStatusCode from HRStatus where HRActive=1").ToList();
            return _context.Employees.WhereIf(!isByLocation, p => employeeSearch.SectionCode.Contains(p.SectionCode) || employeeSearch.DepartmentCode.Contains(p.DepartmentCode) || employeeSearch.DivisionCode.Contains(p.DivisionCode))
                .Where(p => country == "EG" ? p.Active == (int)HRActive.Active : statusList.Contains(p.HrstatusCode.Value))
                .Where(p => p.EmployeeCode != employeeSearch.EmpCode.Value)
                .WhereIf(!isByLocation, p => isLocationMandatory ? (employeeSearch.LocationCode == null || p.LocationCode == employeeSearch.LocationCode) : (p.LocationCode != null))
                .WhereIf(isByLocation, p => employeeSearch.LocationCodeList.Contains(p.LocationCode.Value))
                .Select(s => new Employee
                {
                    EmployeeCode = s.EmployeeCode,
                    Name = s.EmployeeCode + " - " + s.Name,
                    ArabicName = s.EmployeeCode + " - " + s.ArabicName,
                    PositionCode = s.PositionCode
                }).ToList();
        }

        /// <summary>
        /// When location is mandatory, the result is only the given location. Otherwise it is every
        /// location granted to the employee's active security user.
        /// </summary>
        public List<byte> GetEmpLocations(int empCode, byte empLocation, bool isLocationMandatory)
        {
            var locations = new List<byte>();
            if (isLocationMandatory)
            {
                locations.Add(empLocation);
            }
            else
            {
                // Requires exactly one active user for the employee. None leaves `SingleOrDefault`
                // null and dereferencing it throws, and several make `SingleOrDefault` throw.
                var userCode = _context.SecurityUsers.SingleOrDefault(p => p.IsActive && p.EmployeeCode == empCode).SecurityUserCode;
                var empLocations = DapperDataLayer.Query<byte>(ConnectionManager.BranchConnectionString, "SELECT LocationCode from SecurityUserLocation where SecurityUserCode=@UserCode", new Dictionary<string, object> { { "UserCode", userCode } }).ToList();
                locations.AddRange(empLocations);
            }
            return locations;
        }
        /// <summary>
        /// Returns the locations granted to a user code on the branch database. A user with none
        /// gives an empty list.
        /// </summary>
        public List<byte> GetEmpLocationsByUserCode(int SecUserCode)
        {
            var locations = new List<byte>();

            var empLocations = DapperDataLayer.Query<byte>(ConnectionManager.BranchConnectionString, "SELECT LocationCode from SecurityUserLocation where SecurityUserCode=@UserCode", new Dictionary<string, object> { { "UserCode", SecUserCode } }).ToList();
            locations.AddRange(empLocations);

            return locations;
        }

        public List<SalaryItem> GetEmployeeSalaryDetails(int? empCode, Languages LanguageId)
        {
            // The stored procedure is run by name on the branch connection. Only `BandCode`,
            // `Amount` and the two basis names of its rows are used below.
            var salaryDetails = "exec  Emp_GetEmployeeSalaryDetails @EmpCode =@EmpCode";


            var result = DapperDataLayer.Query<SalaryItem>(ConnectionManager.BranchConnectionString, salaryDetails, new Dictionary<string, object> { { "EmpCode", empCode } }).ToList();
            // The stored procedure's Amount is kept, and copied into both the current and the new
            // value, so a salary change starts from the present amount.
            return result.Select(e => new SalaryItem
            {
                BandCode = e.BandCode,
                Amount = e.Amount,
                ItemValue = e.Amount,
                NewItemValue = e.Amount,
                ItemName = LanguageId == Languages.Arabic ? e.BasisNameAr : e.BasisNameEn
            }).ToList();
        }
        /// <summary>
        /// Projects a single column. An unknown employee gives null, as in the section and position
        /// lookups below.
        /// </summary>
        public byte? GetEmployeeLocationCode(int employeeId)
        {
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.LocationCode).FirstOrDefault();
        }
        public string GetEmployeeSectionCode(int employeeId)
        {
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.SectionCode).FirstOrDefault();

        }
        public string GetEmployeePosition(int employeeId)
        {
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.PositionCode).FirstOrDefault();
        }
    }
}
