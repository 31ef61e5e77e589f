/*
 * Checks the employee repository of a unit of work against the example employees. It covers
 * details in either language, look-ups by employee code or user, replacement and guarantor
 * candidate searches with their location rules, queries run on a branch's database, and the
 * results for codes that do not exist. Each test builds its own composition through the helper and
 * disposes the unit of work when done. Results are compared as sorted codes or as tuples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using Example;
using Xunit;

namespace Workflow.Tests
{
    public class EmployeeRepoTests
    {
        /// <summary>
        /// Builds a composition named after the test and seeds the example employees. The unit of
        /// work it returns must be disposed by the caller.
        /// </summary>
        private static UnitOfWork WithEmployees(string name)
        {
            var composition = TestComposition.New(name);
            EmployeesExample.AddEmployees(composition);
            return composition.NewUnitOfWork();
        }

        /// <summary>
        /// Searches as employee 101 within one department only, with empty section and division
        /// lists and an optional location.
        /// </summary>
        private static EmployeeSearch InDepartment(string department, byte? location)
        {
            return new EmployeeSearch { EmpCode = 101, SectionCode = new List<string>(), DepartmentCode = new List<string> { department }, DivisionCode = new List<string>(), LocationCode = location };
        }

        /// <summary>
        /// Sorting the codes makes the comparisons independent of query order.
        /// </summary>
        private static int[] Codes(List<Employee> employees)
        {
            return employees.Select(p => p.EmployeeCode).OrderBy(p => p).ToArray();
        }

        [Fact]
        public void EmployeeInformation()
        {
            using (var unitOfWork = WithEmployees(nameof(EmployeeInformation)))
            {
                var repo = unitOfWork.EmployeeRepo;
                // The English details of 101 carry the names of his department, section, position,
                // level, location and direct manager, plus the manager's Arabic name.
                var info = repo.GetEmployeeInfo(101, Languages.English);
                Assert.Equal(("Ahmed Ali", "Finance", "Accounts", "Accountant", "Senior", "Head office", "Omar Khalid", "عمر خالد"), (info.Name, info.DepartmentName, info.SectionName, info.PositionName, info.LevelName, info.LocationName, info.DirectManagerName, info.DirectManagerNameAr));
                // the e-mail of the user account wins over the employee's own
                Assert.Equal(("ahmed@example.com", 1, "2345678901", new DateTime(2015, 3, 1)), (info.EMail, info.UserId, info.ResidenceNumber, info.HiringDate));
                // The overload taking a connection string returns the employee's name in both
                // languages along with unit and position names. TotalSalary of 102 is 10102.
                var brief = repo.GetEmployeeInfo(102, ConnectionManager.BranchConnectionString);
                Assert.Equal(("Sara Hasan", "سارة حسن", "Payroll", "كاتب", 10102d), (brief.English_Name, brief.Arabic_Name, brief.SectionNameEn, brief.PositionNameAr, brief.TotalSalary));
                // Hiring date, gender flag and contract expiry of 101.
                Assert.Equal((new DateTime(2015, 3, 1), true, new DateTime(2027, 3, 1)), (repo.GetEmployeeHiringDate(101), repo.GetEmployeeGender(101), repo.GetEmployeeContractExpireDate(101)));
                // Location, section and position of 103, then 101's standard net.
                Assert.Equal(((byte?)2, "ACC", "P2", 11500d), (repo.GetEmployeeLocationCode(103), repo.GetEmployeeSectionCode(103), repo.GetEmployeePosition(103), repo.GetEmployeeStandardNet(101)));
                // User 1 targets employee 101 whichever overload is called.
                Assert.Equal("Ahmed Ali", repo.GetEmployeeTargetByUser(1, ConnectionManager.BranchConnectionString).EmployeeCodeNavigation.Name);
                Assert.Equal("أحمد علي", repo.GetEmployeeTargetByUser(1).EmployeeCodeNavigation.ArabicName);
                // Employee 103's target carries his Arabic name and his single security user.
                var omar = repo.GetEmployeeTargetByEmployee(103, ConnectionManager.BranchConnectionString);
                Assert.Equal(("عمر خالد", "Omar Khalid"), (omar.ArabicName, omar.SecurityUsers.Single().Name));
                // Code 999 matches no employee and is dropped.
                Assert.Equal(new[] { 102, 104 }, Codes(repo.GetEmployeesByReplacementEmployeeCode(new List<int> { 102, 104, 999 })));
                Assert.Equal("Mona Saeed", repo.GetById(104).Name);
            }
        }

        [Fact]
        public void ReplacementAndGuarantorCandidates()
        {
            using (var unitOfWork = WithEmployees(nameof(ReplacementAndGuarantorCandidates)))
            {
                var repo = unitOfWork.EmployeeRepo;
                // active employees of the department at the location, the employee himself among them
                var replacements = repo.GetEmployeesReplacement(InDepartment("FIN", 1), EmployeesExample.Country, true, false);
                // Names come back as code, dash and name, in English and in Arabic.
                Assert.Equal(new[] { "101 - Ahmed Ali", "102 - Sara Hasan" }, replacements.Select(p => p.Name).OrderBy(p => p));
                Assert.Equal("102 - سارة حسن", replacements.Single(p => p.EmployeeCode == 102).ArabicName);
                // Searching section ACC as 101 returns only 103, leaving 101 out.
                var guarantors = repo.GetEmployeesGuarantor(new EmployeeSearch { EmpCode = 101, SectionCode = new List<string> { "ACC" }, DepartmentCode = new List<string>(), DivisionCode = new List<string>() }, EmployeesExample.Country, false, false);
                Assert.Equal(new[] { 103 }, Codes(guarantors));
                // The replacement type picks which of 101's codes comes back: department FIN,
                // section ACC, or "1" for the same level project. The guarantor type picks
                // division OPS or section ACC.
                Assert.Equal(("FIN", "ACC", "1", "OPS", "ACC"), (repo.GetEmpInfoByVacReplacement(101, (byte)VacEmployeeReplacementType.SameDepartment), repo.GetEmpInfoByVacReplacement(101, (byte)VacEmployeeReplacementType.SameSection), repo.GetEmpInfoByVacReplacement(101, (byte)VacEmployeeReplacementType.SameLevelProject), repo.GetEmpInfoByWFGuarantor(101, (byte)SharedKernel.Global.EmpGuarantorType.Division), repo.GetEmpInfoByWFGuarantor(101, (byte)SharedKernel.Global.EmpGuarantorType.Section)));
                // Employee 102 with location 1 and the flag off gets locations 1 and 2. User 2
                // also has both.
                Assert.Equal(new byte[] { 1, 2 }, repo.GetEmpLocations(102, 1, false).OrderBy(p => p));
                Assert.Equal(new byte[] { 1, 2 }, repo.GetEmpLocationsByUserCode(2).OrderBy(p => p));
            }
        }

        [Fact]
        public void LanguageChoosesTheNames()
        {
            using (var unitOfWork = WithEmployees(nameof(LanguageChoosesTheNames)))
            {
                var repo = unitOfWork.EmployeeRepo;
                var arabic = repo.GetEmployeeInfo(101, Languages.Arabic);
                // Arabic chooses the Arabic names of the employee, units, level, location,
                // division, nationality, general type and cost center.
                Assert.Equal(("أحمد علي", "المالية", "الحسابات", "أول", "المقر الرئيسي", "العمليات", "سعودي", "موظفون", "تكاليف المالية"), (arabic.Name, arabic.DepartmentName, arabic.SectionName, arabic.LevelName, arabic.LocationName, arabic.DivisionName, arabic.NationalityName, arabic.GeneralTypeName, arabic.CostCenterName));
                var english = repo.GetEmployeeInfo(101, Languages.English);
                Assert.Equal(("Ahmed Ali", "Operations", "Saudi", "Staff", "Finance costs"), (english.Name, english.DivisionName, english.NationalityName, english.GeneralTypeName, english.CostCenterName));
                // both languages carry both names of the employee, unit and position
                Assert.Equal((arabic.English_Name, arabic.Arabic_Name, arabic.DepartmentNameEn, arabic.SectionNameAr, arabic.PositionName, arabic.PositionNameAr), (english.English_Name, english.Arabic_Name, english.DepartmentNameEn, english.SectionNameAr, english.PositionName, english.PositionNameAr));
                // General type 1 named in each language.
                Assert.Equal(("موظفون", "Staff"), (repo.GetEmployeeGeneralTypeName(1, Languages.Arabic), repo.GetEmployeeGeneralTypeName(1, Languages.English)));
            }
        }

        [Fact]
        public void BranchZeroKeepsTheContextDatabase()
        {
            using (var unitOfWork = WithEmployees(nameof(BranchZeroKeepsTheContextDatabase)))
            {
                var repo = unitOfWork.EmployeeRepo;
                // Branch 0 reads the unit of work's own database.
                Assert.Equal("Ahmed Ali", repo.GetEmployeeInfo(101, Languages.English, 0).Name);
                var branch = repo.GetEmployeeInfo(101, Languages.English, 2);
                // the whole query runs on the branch's database, which has no look-up rows here
                Assert.Equal(("Ahmed Ali (branch 2)", null), (branch.Name, branch.DepartmentName));
                // Employee 102 is not in branch 2's database, so the result is null.
                Assert.Null(repo.GetEmployeeInfo(102, Languages.English, 2));
                // a branch with no database of its own is served by the branch database
                Assert.Equal("Ahmed Ali", repo.GetEmployeeInfo(101, Languages.English, 7).Name);
            }
        }

        [Fact]
        public void LocationMandatoryOrNot()
        {
            using (var unitOfWork = WithEmployees(nameof(LocationMandatoryOrNot)))
            {
                var repo = unitOfWork.EmployeeRepo;
                // mandatory: the location asked for, or any location (none too) when none is asked
                Assert.Equal(new[] { 101, 102 }, Codes(repo.GetEmployeesReplacement(InDepartment("FIN", 1), "SA", true, false)));
                // With no location asked, 103 at location 2 and 105 with none join 101 and 102.
                Assert.Equal(new[] { 101, 102, 103, 105 }, Codes(repo.GetEmployeesReplacement(InDepartment("FIN", null), "SA", true, false)));
                // not mandatory: any employee who has a location
                Assert.Equal(new[] { 101, 102, 103 }, Codes(repo.GetEmployeesReplacement(InDepartment("FIN", 1), "SA", false, false)));
                // by location: that location only
                Assert.Equal(new[] { 103 }, Codes(repo.GetEmployeesReplacement(InDepartment("FIN", 2), "SA", false, true)));
                // Egypt goes by the employee's active flag, the others by the active HR statuses
                Assert.Equal(new[] { 104 }, Codes(repo.GetEmployeesReplacement(InDepartment("HR", 2), "SA", true, false)));
                Assert.Empty(repo.GetEmployeesReplacement(InDepartment("HR", 2), "EG", true, false));
                // the guarantor search follows the same rule and leaves the employee himself out
                Assert.Equal(new[] { 102, 103 }, Codes(repo.GetEmployeesGuarantor(InDepartment("FIN", null), "SA", false, false)));
                // Turning the last flag on adds 105 to the guarantor result.
                Assert.Equal(new[] { 102, 103, 105 }, Codes(repo.GetEmployeesGuarantor(InDepartment("FIN", null), "SA", false, true)));
                // With the last flag on, 102 gets only the location passed, 2. With it off he got
                // both.
                Assert.Equal(new byte[] { 2 }, repo.GetEmpLocations(102, 2, true));
            }
        }

        [Fact]
        public void GuarantorSearchByLocation()
        {
            using (var unitOfWork = WithEmployees(nameof(GuarantorSearchByLocation)))
            {
                var repo = unitOfWork.EmployeeRepo;
                var search = InDepartment("FIN", null);
                // the unit lists are passed over: colleagues of any department at the listed locations
                search.LocationCodeList = new List<byte> { 2 };
                // At location 2 the search finds 103 and 104, even though 104 is in HR.
                Assert.Equal(new[] { 103, 104 }, Codes(repo.GetEmployeesGuarantor(search, "SA", true, false)));
                // the employee himself, resigned employees and employees with no location are left out
                search.LocationCodeList = new List<byte> { 1 };
                // At location 1 only 102 remains.
                Assert.Equal(new[] { 102 }, Codes(repo.GetEmployeesGuarantor(search, "SA", true, true)));
            }
        }

        [Fact]
        public void UnknownEmployee()
        {
            using (var unitOfWork = WithEmployees(nameof(UnknownEmployee)))
            {
                var repo = unitOfWork.EmployeeRepo;
                // Unknown codes and users give null, and so does the standard net of 102. The
                // same-level-project look-up and the replacement type 99 give an empty string
                // instead.
                Assert.Null(repo.GetEmployeeInfo(999, Languages.English));
                Assert.Null(repo.GetEmployeeInfo(999, ConnectionManager.BranchConnectionString));
                Assert.Null(repo.GetById(999));
                Assert.Null(repo.GetEmployeeTargetByUser(99));
                Assert.Null(repo.GetEmpInfoByVacReplacement(999, (byte)VacEmployeeReplacementType.SameSection));
                Assert.Equal("", repo.GetEmpInfoByVacReplacement(999, (byte)VacEmployeeReplacementType.SameLevelProject));
                Assert.Equal("", repo.GetEmpInfoByVacReplacement(101, 99));
                Assert.Null(repo.GetEmployeeStandardNet(102));
                Assert.Null(repo.GetEmployeeLocationCode(999));
                Assert.Null(repo.GetEmployeeHiringDate(999));
                Assert.Null(repo.GetEmployeeTargetByUser(99, ConnectionManager.BranchConnectionString));
                Assert.Null(repo.GetEmployeeTargetByEmployee(999, ConnectionManager.BranchConnectionString));
                // an employee with no user account has no locations of his own
                Assert.Throws<NullReferenceException>(() => repo.GetEmpLocations(104, 2, false));
            }
        }
    }
}
