/*
 * Exercises the combined vacation request service end to end, each test on its own named example
 * composition. Employees and vacation data are seeded through the example helpers. Requests are
 * then saved, refused or validated, and the results are read back through new contexts, the mail
 * pickup folder and the push notification folder. Steps within a test build on rows saved by
 * earlier steps, so their order matters. After rows are changed directly through a context,
 * several tests create a fresh service before calling it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.FingerAreas;
using DALTATO.Exceptions;
using Example;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Xunit;

namespace Workflow.Tests
{
    public class CombinedVacationRequestAppServiceTests
    {
        /// <summary>
        /// Builds a composition named after the test and seeds the example employees before the
        /// vacation data.
        /// </summary>
        private static Composition Compose(string name)
        {
            var composition = TestComposition.New(name);
            EmployeesExample.AddEmployees(composition);
            VacationsExample.AddVacationData(composition);
            return composition;
        }

        /// <summary>
        /// Starts from the example request for the given comma-separated employee codes and
        /// replaces its detail lines with the given ones, in order. The tests pass null when they
        /// set EmployeeId and UnitNumber themselves or need no employees.
        /// </summary>
        private static CombinedVacationRequestDto Request(string employees, params CombinedVacationsRequestDetailDto[] lines)
        {
            var request = VacationsExample.NewRequest(employees);
            request.CombinedVacationsRequestDetails = lines.ToList();
            return request;
        }

        [Fact]
        public void J12_SavesEachEmployeeInItsOwnUnitThenEditsOne()
        {
            var composition = Compose("vac-j12");
            // The example request for employees 101 and 102 is saved in one call. Each employee is
            // expected to get his own unit number holding his vacation types 1 and 2.
            VacationsExample.NewService(composition).SaveVacationRequest(VacationsExample.NewRequest("101,102")).GetAwaiter().GetResult();
            using (var context = composition.NewContext())
            {
                var lines = context.VacationRequests.Include(p => p.VacationRequestSignatures).ToList();
                // Groups the lines by unit and renders them as unit:employee:types, so '1:101:1,2'
                // means unit 1 holds only lines of employee 101, of types 1 and 2. Single fails if
                // a unit mixes employees.
                Assert.Equal(new[] { "1:101:1,2", "2:102:1,2" }, lines.GroupBy(p => p.UnitNumber).Select(g => $"{g.Key}:{g.Select(p => p.EmployeeId).Distinct().Single()}:{string.Join(",", g.Select(p => p.VacationTypeId))}"));
                // Every saved line has exactly one signature row, at step 1 for user 3.
                Assert.All(lines, p => Assert.Equal((1, 3), (p.VacationRequestSignatures.Single().StepNumber, p.VacationRequestSignatures.Single().UserCode)));
                // One request file per unit, not per line.
                Assert.Equal(2, context.RequestsFiles.Count());
                Assert.Contains(context.AuditData, p => p.TableName == "WF_VacationRequest" && p.Action == "Added" && p.UserCode == 1);
            }
            // Mails are read as raw files from the pickup folder, and each of the two must name
            // the manager's address. One push notification file is expected per unit.
            var mails = Directory.GetFiles(composition.Setting("MailPickupDirectory")).Select(File.ReadAllText).ToList();
            Assert.Equal(2, mails.Count);
            Assert.All(mails, p => Assert.Contains("omar@mail.example.com", p));
            Assert.Equal(2, Directory.GetFiles(composition.Setting("PushNotificationFolder")).Length);

            // Edits unit 1 of employee 101. The single line keeps id 1, the first saved line, and
            // becomes 5 days from 1 March. The unit's type 2 line is not sent.
            var edit = Request(null, VacationsExample.Line(1, new DateTime(2027, 3, 1), 5, 1));
            (edit.EmployeeId, edit.UnitNumber, edit.ModifiedBy) = (101, 1, 1);
            // ModifiedBy set to 1 is what marks this save as an edit of the existing unit.
            VacationsExample.NewService(composition).SaveVacationRequest(edit).GetAwaiter().GetResult();
            using (var context = composition.NewContext())
            {
                var unit = context.VacationRequests.Where(p => p.UnitNumber == 1).ToList();
                Assert.Equal((1L, 5, 1), (unit.Single().VacationRequestId, (int)unit.Single().DaysCount, unit.Single().ModifiedBy.GetValueOrDefault()));
                Assert.Equal(1, context.VacationRequestSignatures.Count(p => p.VacationRequestId == 1));
            }
        }

        [Fact]
        public void J13_Balances()
        {
            var composition = Compose("vac-j13");
            var service = VacationsExample.NewService(composition);
            DateTime march1 = new DateTime(2027, 3, 1), march9 = new DateTime(2027, 3, 9);
            // Before any request, 101 has 26 annual days and 2 day-off days, 28 in total, with
            // nothing pending.
            var before = service.GetEmployeeVacationBalance(101, VacationsExample.RequestDate, march1, march9);
            Assert.Equal((26.0, 2.0, 28.0, 0.0), (before.Annual, before.DayOff, before.TotalVacationsBalance, before.PendingAnnual));
            // Saving 101's example request puts 6 days pending on the annual balance, while the
            // balance itself stays 26.
            service.SaveVacationRequest(VacationsExample.NewRequest("101")).GetAwaiter().GetResult();
            var after = VacationsExample.NewService(composition).GetEmployeeVacationBalance(101, VacationsExample.RequestDate, march1, march9);
            Assert.Equal((26.0, 6.0, "المالية"), (after.Annual, after.PendingAnnual, after.DepartmentName));
            // AnualAfter is the annual balance less the pending days: 26 - 6 = 20.
            var details = service.GetEmployeeDetailsAndVacationBalance(1, 101, VacationsExample.RequestDate, march1, march9, 1);
            // The annual line (4 days) and the emergency line (2 days) both draw on the annual balance.
            Assert.Equal((26.0, 20.0, true, "Accountant"), (details.Anual, details.AnualAfter, details.ShowEstimatedBalance, details.Position_Name));
            // Type 2 draws on collect code 1, where 102 has 8 days. The call is made twice to read
            // both fields.
            Assert.Equal((8.0, 1), (service.GetEmployeeVacationBalanceByType(102, VacationsExample.RequestDate, march1, march9, 2).Balance, service.GetEmployeeVacationBalanceByType(102, VacationsExample.RequestDate, march1, march9, 2).VacationCollectCode));
            // The beginning-period setting prorates 14 days of June's 2.5 on the closed May balance.
            Assert.Equal(3 + 2.5 * 5 + 2.5 / 30 * 14, service.GetEmployeeVacationBalanceSeperated(102, VacationsExample.RequestDate, null, 1, new DateTime(2027, 6, 15), null, new DateTime(2027, 6, 20), null), 6);
            // The other type prorates June's accrual too, not its running balance.
            using (var context = composition.NewContext())
            {
                // VacOtherBalanceCalcPeriod = 1, with every due month's Fourth set to 1, gives the
                // other type a monthly accrual of 1.
                context.ConfigParameters.Add(new ConfigParameter { ConfigKey = "VacOtherBalanceCalcPeriod", ConfigValue = "1" });
                foreach (var dueMonth in context.VacationDues.Include(p => p.Months).Single(p => p.EmployeeCode == 102).Months)
                    dueMonth.Fourth = 1;
                context.SaveChanges();
            }
            // 5 closed days plus 14 of June's 30 days of the 1-day accrual: 5 + 0.4667, compared
            // to six decimals.
            Assert.Equal(5 + 1.0 / 30 * 14, VacationsExample.NewService(composition).GetEmployeeVacationBalanceSeperated(102, VacationsExample.RequestDate, null, 4, new DateTime(2027, 6, 15), null, new DateTime(2027, 6, 20), null), 6);
            int year = 2027, month = 1, days = 0, currentMonth = 1;
            DateTime balanceDate = default;
            // The ref values go in as January 2027 with no days. They come back as June 2027, 20
            // days, balance date 20 June and current month 5.
            service.GetCalcVacationMonthYear(new DateTime(2027, 6, 15), null, new DateTime(2027, 6, 20), null, 5, ref year, ref month, ref days, ref balanceDate, ref currentMonth);
            Assert.Equal((2027, 6, 20, new DateTime(2027, 6, 20), 5), (year, month, days, balanceDate, currentMonth));
            // Type 1 gets calc period 1; type 9 gets 0.
            Assert.Equal((1, 0), (service.GetcBalanceCalcPeriod(1), service.GetcBalanceCalcPeriod(9)));

            // The balance-table source: the closed month's balance plus the next month's due for the days.
            using (var context = composition.NewContext())
            {
                // Source 2 switches the balance to the EmployeeVacationBalances rows added next:
                // 12 closed at February and 15 at March, each with a monthly due of 3.
                context.ConfigParameters.Single(p => p.ConfigKey == "WFVacationBalanceSource").ConfigValue = "2";
                context.EmployeeVacationBalances.AddRange(
                    new EmployeeVacationBalance { EmployeeCode = 102, VacationCollectCode = 1, BalanceYear = 2027, BalanceMonth = 2, Balance = 12, MonthlyDue = 3 },
                    new EmployeeVacationBalance { EmployeeCode = 102, VacationCollectCode = 1, BalanceYear = 2027, BalanceMonth = 3, Balance = 15, MonthlyDue = 3 });
                context.SaveChanges();
            }
            // A new service is created before reading under the changed source.
            service = VacationsExample.NewService(composition);
            // On 10 March the closed February balance applies: 12 + 3 / 30 * 9 = 12.9, compared to
            // three decimals.
            Assert.Equal(12 + 3.0 / 30 * 9, service.GetEmployeeVacationBalance(102, VacationsExample.RequestDate, new DateTime(2027, 3, 10), march9).Annual, 3);
            // On 1 April the closed March balance of 15 comes back with no prorated days.
            Assert.Equal(15.0, service.GetEmployeeVacationBalanceSeperated(102, VacationsExample.RequestDate, null, 1, new DateTime(2027, 4, 1), null, new DateTime(2027, 4, 1), null));
        }

        [Fact]
        public void J14_RulesAndLookUps()
        {
            var composition = Compose("vac-j14");
            var service = VacationsExample.NewService(composition);
            // WFVacationBalanceSource is seeded as "1". VacOverlappingVacation has no row, so its
            // value is null.
            using (var unitOfWork = composition.NewUnitOfWork())
                Assert.Equal(("1", null), (unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFVacationBalanceSource), unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacOverlappingVacation)));
            // Type 2 collects from code 1, type 3 from code 0.
            Assert.Equal(((byte)1, (byte)0), (service.GetVacationCollectCode(2), service.GetVacationCollectCode(3)));
            // Type 5 has a monthly maximum, so the date string yields the bounds of its month, 1
            // to 31 March. Type 1 has no such maximum.
            var exams = service.GetVacationToDateIfHaveMaxDaysPerMonth(5, "2027-03-10");
            Assert.Equal((true, new DateTime(2027, 3, 1), new DateTime(2027, 3, 31)), (exams.HaveMaxDaysPerMonth, exams.MonthStartDate, exams.MonthEndDate));
            Assert.False(service.GetVacationToDateIfHaveMaxDaysPerMonth(1, "2027-03-10").HaveMaxDaysPerMonth);
            // Between 1 and 7 March the method counts 3 days for employee 101.
            Assert.Equal(3, service.GetVacationDayOffAndHoliday(101, new DateTime(2027, 3, 1), new DateTime(2027, 3, 7)));
            // With the 2-day allowance above the balance for type 1, 12 days on a balance of 10
            // pass and 13 do not. Type 2 on a zero balance refuses even 1 day.
            Assert.True(service.CanTakeVacationAboveBalance(12, 10, 1) && !service.CanTakeVacationAboveBalance(13, 10, 1) && !service.CanTakeVacationAboveBalance(1, 0, 2));
            // Periods 3, 3 and 4 mark the lines' months. The April line makes the request span
            // different months; removing it leaves March only.
            var months = Request("101", VacationsExample.Line(1, new DateTime(2027, 3, 1), 2), VacationsExample.Line(2, new DateTime(2027, 3, 8), 2), VacationsExample.Line(2, new DateTime(2027, 4, 1), 2));
            (months.CombinedVacationsRequestDetails[0].Period, months.CombinedVacationsRequestDetails[1].Period, months.CombinedVacationsRequestDetails[2].Period) = (3, 3, 4);
            Assert.True(service.CheckDifferentMonth(months));
            months.CombinedVacationsRequestDetails.RemoveAt(2);
            Assert.False(service.CheckDifferentMonth(months));

            // A 3-day line from 1 March for employee 101 with no punch logs gives false. After a
            // punch on 2 March is added, the check throws naming that date.
            var check = Request("101", VacationsExample.Line(1, new DateTime(2027, 3, 1), 3));
            check.EmployeeId = 101;
            Assert.False(service.CheckEmpHaveFingerprint(check));
            using (var context = composition.NewContext())
            {
                context.FingerAreaCheckPointLogs.Add(new FingerAreaCheckPointLog { EmployeeCode = 101, CheckDateTime = new DateTime(2027, 3, 2, 8, 5, 0), CreationDate = DateTime.Now });
                context.SaveChanges();
            }
            Assert.Equal("The employee has a fingerprint on 2027-03-02", Assert.Throws<CustomException>(() => service.CheckEmpHaveFingerprint(check)).Message);

            service.SaveVacationRequest(VacationsExample.NewRequest("102")).GetAwaiter().GetResult();
            service.SendNotification(new CombinedVacationRequestDto { EmployeeId = 102, UnitNumber = 1, AddBy = 1, VacationRequestId = 1, FromDate = new DateTime(2027, 3, 1), ToDate = new DateTime(2027, 3, 4) }, new List<EmployeeDto>(), new List<int> { 3 });
            // Push file names start with a timestamp, so the last name in order is the newest.
            // Stripping carriage returns lets the indented JSON array of user ids match on any
            // platform.
            Assert.Contains("[\n    3\n  ]", File.ReadAllText(Directory.GetFiles(composition.Setting("PushNotificationFolder")).OrderBy(p => p).Last()).Replace("\r", ""));
            var unit = new CombinedVacationRequestDto { UnitNumber = 1, CombinedVacationsRequestDetails = new List<CombinedVacationsRequestDetailDto> { VacationsExample.Line(1, new DateTime(2027, 3, 1), 4, 1) } };
            Assert.Equal(new[] { "WF_VacationRequest Deleted 2" }, VacationsExample.NewService(composition).DeleteVacationNotFound(unit).Select(p => $"{p.TableName} {p.Action} {p.KeyValues}"));
            // Lines that are all new (id 0) delete nothing and give no audit rows.
            Assert.Empty(VacationsExample.NewService(composition).DeleteVacationNotFound(Request(null, VacationsExample.Line(2, new DateTime(2027, 3, 8), 2))));

            // A unit with a signature action cannot be edited.
            using (var context = composition.NewContext())
            {
                // Approving request 1's signature counts as an action taken on the unit.
                context.VacationRequestSignatures.Single(p => p.VacationRequestId == 1).Approved = 1;
                context.SaveChanges();
            }
            // ModifiedBy marks this validation as an edit, which the approved signature blocks.
            unit.ModifiedBy = 1;
            Assert.Equal("The request cannot be edited: an action has been taken on it", Assert.Throws<CustomException>(() => VacationsExample.NewService(composition).CheckValidation(unit, false)).Message);
        }

        [Fact]
        public void Rules_MaxDaysPerYearHiringMonthsRepeatAndGender()
        {
            var composition = Compose("vac-rules-type");
            // Seven days of type 2 exceed its yearly maximum. The message carries the type's name.
            Assert.Equal("The days of اضطرارية are more than the maximum days per year (Employee code:101)",
                VacationsExample.Refusal(composition, Request("101", VacationsExample.Line(2, new DateTime(2027, 3, 1), 7))));
            // Employee 105's type 4 vacation in January 2023 falls short of the 24 months of
            // service.
            Assert.Equal("This vacation needs 24 months of service since hiring (Employee code:105)",
                VacationsExample.Refusal(composition, Request("105", VacationsExample.Line(4, new DateTime(2023, 1, 1), 5))));
            // The same type is accepted for 101 in June 2027. A second request in June 2028, in
            // the same composition, then hits the one-time repeat limit.
            Assert.Null(VacationsExample.Refusal(composition, Request("101", VacationsExample.Line(4, new DateTime(2027, 6, 1), 10))));
            Assert.Equal("The repeat limit of this vacation type (one time) has been reached (Employee code:101)",
                VacationsExample.Refusal(composition, Request("101", VacationsExample.Line(4, new DateTime(2028, 6, 1), 10))));
            // Type 3 is refused for 101 and accepted for 102.
            Assert.Equal("This vacation is for female employees only (Employee code:101)",
                VacationsExample.Refusal(composition, Request("101", VacationsExample.Line(3, new DateTime(2027, 4, 1), 10))));
            Assert.Null(VacationsExample.Refusal(composition, Request("102", VacationsExample.Line(3, new DateTime(2027, 4, 1), 10))));
            // Four days of type 5 from 3 May exceed its 3-day monthly limit.
            Assert.Equal("This vacation type cannot take more than 3 days in one month (Employee code:101)",
                VacationsExample.Refusal(composition, Request("101", VacationsExample.Line(5, new DateTime(2027, 5, 3), 4))));
        }

        [Fact]
        public void Rules_OverlapsAndBalance()
        {
            var composition = Compose("vac-rules-overlap");
            // The 5-day line from 1 March reaches 5 March, the day the second line starts.
            Assert.Equal("The vacation lines of the request overlap each other (Employee code:101)",
                VacationsExample.Refusal(composition, Request("101", VacationsExample.Line(1, new DateTime(2027, 3, 1), 5), VacationsExample.Line(2, new DateTime(2027, 3, 5), 1))));
            // 102 has 8 annual days on 1 March and may go 2 above.
            Assert.Equal("The vacation days (11) are more than the balance (8) (Employee code:102)",
                VacationsExample.Refusal(composition, Request("102", VacationsExample.Line(1, new DateTime(2027, 3, 1), 11))));
            // Ten days are the 8 of the balance plus the 2 allowed above it, so this request is
            // accepted and stays saved.
            Assert.Null(VacationsExample.Refusal(composition, Request("102", VacationsExample.Line(1, new DateTime(2027, 3, 1), 10))));
            // The type 2 day on 10 March falls inside the 10 days accepted just above.
            Assert.Equal("The employee has another vacation request on these days (Employee code:102)",
                VacationsExample.Refusal(composition, Request("102", VacationsExample.Line(2, new DateTime(2027, 3, 10), 1))));
        }

        [Fact]
        public void Rules_NonNumericCodeAndRollbackOfAllEmployees()
        {
            var composition = Compose("vac-rules-rollback");
            // A non-numeric code in the list gives a refusal that quotes it.
            Assert.Contains("'x'", VacationsExample.Refusal(composition, VacationsExample.NewRequest("101,x")));
            // 102's track is signed by a user that does not exist, so his save fails after 101's.
            using (var context = composition.NewContext())
            {
                context.EmployeeTracks.Single(p => p.EmployeeCode == 102).TrackCode = 2;
                context.TrackSteps.Add(new TrackStep { TrackCode = 2, StepNumber = 1, UserCode = 99 });
                context.SaveChanges();
            }
            // The save of both employees is refused as a whole.
            Assert.NotNull(VacationsExample.Refusal(composition, VacationsExample.NewRequest("101,102")));
            // No request, signature or file row remains for either employee, 101's included.
            using (var context = composition.NewContext())
                Assert.Equal((0, 0, 0), (context.VacationRequests.Count(), context.VacationRequestSignatures.Count(), context.RequestsFiles.Count()));
            // The pickup folder either does not exist or holds no mail.
            Assert.False(Directory.Exists(composition.Setting("MailPickupDirectory")) && Directory.GetFiles(composition.Setting("MailPickupDirectory")).Any());
        }
    }
}
