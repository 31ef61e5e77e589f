/*
 * Seeds an organization, six employees, three users and branch 2's own copy of employee 101, then
 * prints what the employee repository returns for them. AddEmployees writes the rows through one
 * context on the branch database and one on branch 2. Run then reads everything back through a
 * unit of work's EmployeeRepo, so the seed has to be saved before any query runs. Calling
 * AddEmployees twice on the same databases would insert the same keys a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;

namespace Example
{
    /// <summary>
    /// J4, J5 and J6: employee information, and the replacement and guarantor candidates of an
    /// employee. J6 runs a stored procedure, which needs SQL Server.
    /// </summary>
    public static class EmployeesExample
    {
        /// <summary>
        /// The country code passed to every replacement and guarantor search below.
        /// </summary>
        public const string Country = "SA";

        /// <summary>
        /// Two departments of one division; Ahmed (101) has Omar (103) as manager. Mona (104) is
        /// active by her HR status only, Huda (105) has no location and Ali (106) has resigned.
        /// Branch 2 holds its own record of employee 101.
        /// </summary>
        public static void AddEmployees(Composition composition)
        {
            // All the rows in this block are saved by one SaveChanges at its end, so the reference
            // codes and the employees that point to them are written together.
            using (var context = composition.NewContext())
            {
                context.Divisions.Add(new Division { DivisionCode = "OPS", Name = "Operations", Arabic_Name = "العمليات" });
                context.Departments.AddRange(new Department { DepartmentCode = "FIN", Name = "Finance", Arabic_Name = "المالية" }, new Department { DepartmentCode = "HR", Name = "Human Resources", Arabic_Name = "الموارد البشرية" });
                context.Sections.AddRange(new Section { SectionCode = "ACC", Name = "Accounts", Arabic_Name = "الحسابات" }, new Section { SectionCode = "PAY", Name = "Payroll", Arabic_Name = "الرواتب" }, new Section { SectionCode = "REC", Name = "Recruitment", Arabic_Name = "التوظيف" });
                context.Positions.AddRange(new Position { PositionCode = "P1", Name = "Accountant", ArabicName = "محاسب" }, new Position { PositionCode = "P2", Name = "Clerk", ArabicName = "كاتب" });
                context.Levels.AddRange(new Level { LevelCode = 1, Name = "Senior", Arabic_Name = "أول" }, new Level { LevelCode = 2, Name = "Junior", Arabic_Name = "مبتدئ" });
                context.Locations.AddRange(new Location { LocationCode = 1, Name = "Head office", Arabic_Name = "المقر الرئيسي" }, new Location { LocationCode = 2, Name = "Jeddah site", Arabic_Name = "موقع جدة" });
                context.GeneralTypes.Add(new GeneralType { GeneralTypeCode = 1, Name = "Staff", Arabic_Name = "موظفون" });
                context.Nationalities.Add(new Nationality { NationalityCode = 1, Name = "Saudi", Arabic_Name = "سعودي" });
                context.CostCenters.Add(new CostCenter { CostCenterCode = 100, Name = "Finance costs", Arabic_Name = "تكاليف المالية" });
                // HR status 1 is active and status 2 is not. Employee 104 gets status 1 with
                // Active 0, and employee 106 gets status 2 with Active 0, which are the two cases
                // the class comment tells apart.
                context.HRStatuses.AddRange(new HRStatus { HRStatusCode = 1, HRActive = true }, new HRStatus { HRStatusCode = 2, HRActive = false });
                // The arguments are, in order: code, the two names, department, section, position,
                // level, location, hiring date, sex (true for male), HR status and the Active
                // flag. Employee 105 passes null as its location.
                context.Employees.AddRange(
                    NewEmployee(101, "Ahmed Ali", "أحمد علي", "FIN", "ACC", "P1", 1, 1, new DateTime(2015, 3, 1), true, 1, 1),
                    NewEmployee(102, "Sara Hasan", "سارة حسن", "FIN", "PAY", "P2", 2, 1, new DateTime(2019, 9, 15), false, 1, 1),
                    NewEmployee(103, "Omar Khalid", "عمر خالد", "FIN", "ACC", "P2", 2, 2, new DateTime(2021, 1, 10), true, 1, 1),
                    NewEmployee(104, "Mona Saeed", "منى سعيد", "HR", "REC", "P1", 1, 2, new DateTime(2012, 5, 20), false, 1, 0),
                    NewEmployee(105, "Huda Nasser", "هدى ناصر", "FIN", "PAY", "P2", 2, null, new DateTime(2022, 2, 1), false, 1, 1),
                    NewEmployee(106, "Ali Hamad", "علي حمد", "FIN", "ACC", "P2", 2, 1, new DateTime(2010, 7, 1), true, 2, 0));
                // Only employee 101 has an extended record. It names 103 as his manager and holds
                // the standard net that is printed later.
                context.EmployeesExtend.Add(new EmployeesExtend { EmployeeExtendCode = 101, ManagerCode = 103, ResidenceNumber = "2345678901", StandardNet = 11500 });
                // User 1 is the only user with an e-mail, and it maps to employee 101. Users 2 and
                // 3 map to employees 102 and 103.
                context.SecurityUsers.AddRange(
                    new SecurityUser { SecurityUserCode = 1, Name = "ahmed", Arabic_Name = "أحمد", Email = "ahmed@example.com", IsActive = true, EmployeeCode = 101 },
                    new SecurityUser { SecurityUserCode = 2, Name = "sara", Arabic_Name = "سارة", IsActive = true, EmployeeCode = 102 },
                    new SecurityUser { SecurityUserCode = 3, Name = "Omar Khalid", Arabic_Name = "عمر خالد", IsActive = true, EmployeeCode = 103 });
                // User 2 gets two locations, 1 and 2, which are what the lookup by user code
                // prints for user 2.
                context.SecurityUserLocations.AddRange(new SecurityUserLocation { SecurityUserCode = 2, LocationCode = 1 }, new SecurityUserLocation { SecurityUserCode = 2, LocationCode = 2 });
                context.SaveChanges();
            }
            // A context for branch id 2. Its employee 101 has a different name and hiring date, so
            // the result of a branch lookup can be told apart from a lookup on the main database.
            using (var context = composition.NewContext(2))
            {
                context.Employees.Add(NewEmployee(101, "Ahmed Ali (branch 2)", "أحمد علي (الفرع 2)", "FIN", "ACC", "P1", 1, 1, new DateTime(2016, 4, 1), true, 1, 1));
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Builds an employee in division OPS with general type 1, nationality 1 and cost centre
        /// 100. The e-mail is the first word of the name in lower case. The total salary is 10000
        /// plus the code, so 101 gets 10101, and the contract ends twelve years after the hiring
        /// date.
        /// </summary>
        private static Employee NewEmployee(int code, string name, string arabicName, string department, string section, string position, byte level, byte? location, DateTime hired, bool male, int status, int active)
        {
            return new Employee
            {
                EmployeeCode = code, Name = name, ArabicName = arabicName, EMail = name.Split(' ')[0].ToLower() + "@mail.example.com",
                DivisionCode = "OPS", DepartmentCode = department, SectionCode = section, PositionCode = position, LevelCode = level, LocationCode = location,
                GeneralTypeCode = 1, NationalityCode = 1, CostCenter = 100, TotalSalary = 10000 + code, HiringDate = hired, Sex = male,
                ContractExpireDate = hired.AddYears(12), HrstatusCode = status, Active = active
            };
        }

        /// <summary>
        /// All lookups share one unit of work on the branch database. The branch-2 lookup passes 2
        /// as an extra argument and does not open a second unit of work.
        /// </summary>
        public static void Run(Composition composition)
        {
            AddEmployees(composition);
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                var repo = unitOfWork.EmployeeRepo;
                Console.WriteLine("== J4 employee information");
                // The same employee is read in Arabic and in English so the two printed lines can
                // be compared.
                Print("Arabic", repo.GetEmployeeInfo(101, Languages.Arabic));
                Print("English", repo.GetEmployeeInfo(101, Languages.English));
                var branch = repo.GetEmployeeInfo(101, Languages.English, 2);
                Console.WriteLine($"English, branch 2: {branch.EmployeeCode} {branch.Name}, hired {branch.HiringDate:yyyy-MM-dd}");
                // This overload takes a connection string in place of a language. It returns a
                // different shape that holds the English and the Arabic names together.
                var brief = repo.GetEmployeeInfo(102, ConnectionManager.BranchConnectionString);
                Console.WriteLine($"by connection: {brief.EmployeeCode} {brief.English_Name} / {brief.Arabic_Name}, {brief.DepartmentNameEn}, {brief.SectionNameEn}, {brief.PositionName}, salary {brief.TotalSalary}");
                Console.WriteLine($"101: hired {repo.GetEmployeeHiringDate(101):yyyy-MM-dd}, male {repo.GetEmployeeGender(101)}, contract expires {repo.GetEmployeeContractExpireDate(101):yyyy-MM-dd}, general type {repo.GetEmployeeGeneralTypeName(1, Languages.English)}, location {repo.GetEmployeeLocationCode(101)}, section {repo.GetEmployeeSectionCode(101)}, position {repo.GetEmployeePosition(101)}, standard net {repo.GetEmployeeStandardNet(101)}");
                // GetEmployeeTargetByUser is called with a connection string and again without
                // one, both for user 1, so the two overloads print side by side.
                var user = repo.GetEmployeeTargetByUser(1, ConnectionManager.BranchConnectionString);
                Console.WriteLine($"user 1: {user.Name}, employee {repo.GetEmployeeTargetByUser(1).EmployeeCodeNavigation.Name} (by connection: {user.EmployeeCodeNavigation.Name})");
                var omar = repo.GetEmployeeTargetByEmployee(103, ConnectionManager.BranchConnectionString);
                Console.WriteLine($"employee 103 by connection: {omar.Name} ({omar.ArabicName}), users: {string.Join(", ", omar.SecurityUsers.Select(p => p.Name))}");
                // Employees 102 and 104 are fetched together from one list of codes.
                Console.WriteLine($"employees 102 and 104: {string.Join(", ", repo.GetEmployeesByReplacementEmployeeCode(new List<int> { 102, 104 }).Select(p => p.Name))}");

                Console.WriteLine("== J5 replacement and guarantor candidates");
                // The section and division lists are empty and the department list holds only FIN.
                // The two calls below differ only in their first boolean, labelled "at location 1"
                // and "at any location".
                var search = new EmployeeSearch { EmpCode = 101, SectionCode = new List<string>(), DepartmentCode = new List<string> { "FIN" }, DivisionCode = new List<string>(), LocationCode = 1 };
                Console.WriteLine($"replacements for 101 in department FIN at location 1: {Names(repo.GetEmployeesReplacement(search, Country, true, false))}");
                Console.WriteLine($"replacements for 101 in department FIN at any location: {Names(repo.GetEmployeesReplacement(search, Country, false, false))}");
                // The guarantor search reuses the same search object, now with location list 2
                // added.
                search.LocationCodeList = new List<byte> { 2 };
                Console.WriteLine($"guarantors for 101 at location 2: {Names(repo.GetEmployeesGuarantor(search, Country, true, false))}");
                // Each replacement type is cast to byte, the type GetEmpInfoByVacReplacement
                // takes.
                foreach (var type in new[] { VacEmployeeReplacementType.SameDepartment, VacEmployeeReplacementType.SameSection })
                    Console.WriteLine($"replacement key of 101 for {type}: {repo.GetEmpInfoByVacReplacement(101, (byte)type)}");
                Console.WriteLine($"guarantor key of 101 for {SharedKernel.Global.EmpGuarantorType.Division}: {repo.GetEmpInfoByWFGuarantor(101, (byte)SharedKernel.Global.EmpGuarantorType.Division)}");
                // GetEmpLocations is called for employee 102 with 1 and false. User 2 is the user
                // seeded with two locations.
                Console.WriteLine($"locations of 102: {string.Join(", ", repo.GetEmpLocations(102, 1, false))}; of user 2: {string.Join(", ", repo.GetEmpLocationsByUserCode(2))}");
                Console.WriteLine("== J6 salary details: Emp_GetEmployeeSalaryDetails is a stored procedure, which needs SQL Server; not run here");
            }
        }

        /// <summary>
        /// Prints one line per EmployeeInfo: the organization path, position in both languages,
        /// manager, hiring date in yyyy-MM-dd form, sex, e-mail and linked user id.
        /// </summary>
        private static void Print(string title, EmployeeInfo info)
        {
            Console.WriteLine($"{title}: {info.EmployeeCode} {info.Name}, {info.DivisionName} / {info.DepartmentName} / {info.SectionName}, {info.PositionName} ({info.PositionNameAr}), level {info.LevelName}, {info.LocationName}, {info.NationalityName}, {info.GeneralTypeName}, {info.CostCenterName}, manager {info.DirectManagerName}, hired {info.HiringDate:yyyy-MM-dd}, male {info.Sex}, {info.EMail}, user {info.UserId}");
        }

        /// <summary>
        /// Joins the names with commas, so an empty list prints as an empty string.
        /// </summary>
        private static string Names(List<Employee> employees)
        {
            return string.Join(", ", employees.Select(p => p.Name));
        }
    }
}
