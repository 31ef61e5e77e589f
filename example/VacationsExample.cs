/*
 * Seeds what the combined vacation service needs and then runs it end to end. The seeded data
 * covers vacation types, request types, templates, settings, an approval track, yearly dues and a
 * holiday. NewService builds the service on a unit of work of its own, so Run creates a fresh one
 * wherever it wants a clean start. Run follows a fixed order: J1 settings, balances before, a
 * two-employee request, the stored lines and the mails, push files and attachments that appeared,
 * an edit of one unit, audit rows, balances after, a refused request, and the rule look-ups. The
 * last step reads a notification back from the newest push file. The employees come from
 * EmployeesExample, and the folders come from composition settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using BLL.Workflow.AppServices;
using BLL.Workflow.AppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Common.Infrastructure;

namespace Example
{
    /// <summary>
    /// J12, J13 and J14: a combined vacation request for two employees, saved, edited and
    /// refused by a rule; the employees' balances before and after; the vacation rules and
    /// look-ups. J1's settings are read through the config-parameter repository.
    /// </summary>
    public static class VacationsExample
    {
        /// <summary>
        /// A fixed date is passed both as the request's AddDate and as the reference date of every
        /// balance call. This keeps the output the same whatever day it runs.
        /// </summary>
        public static readonly DateTime RequestDate = new DateTime(2027, 1, 10);

        /// <summary>
        /// Vacation types (1 annual, 2 emergency with 6 days a year, 3 maternity for women, 4 Hajj
        /// once after 24 months of service, 5 exams with 3 days a month), the request types and
        /// their templates, the settings, one track signed by Omar (user 3), and the 2027 vacation
        /// due of Ahmed (101, 21 days opening) and Sara (102, 3 days opening); 2.5 annual days a
        /// month. The employees are EmployeesExample's.
        /// </summary>
        public static void AddVacationData(Composition composition)
        {
            using (var context = composition.NewContext())
            {
                // Each type's rules sit in its fields. Emergency leave has
                // MaximumDaysConsumedPerYear 6, maternity leave GenderTypeCode 2, Hajj
                // HiringFromMonths 24 with RepeatVacationTypeCode 2, and exams MaxDaysPerMonth 3.
                // Types 1 and 2 share VacationCollectCode 1, which Run later reads back.
                context.VacationTypes.AddRange(
                    new VacationType { VacationCode = 1, Name = "Annual", Arabic_Name = "سنوية", VacationCollectCode = 1 },
                    new VacationType { VacationCode = 2, Name = "Emergency", Arabic_Name = "اضطرارية", VacationCollectCode = 1, MaximumDaysConsumedPerYear = 6 },
                    new VacationType { VacationCode = 3, Name = "Maternity", Arabic_Name = "أمومة", GenderTypeCode = 2 },
                    new VacationType { VacationCode = 4, Name = "Hajj", Arabic_Name = "حج", RepeatVacationTypeCode = 2, HiringFromMonths = 24 },
                    new VacationType { VacationCode = 5, Name = "Exams", Arabic_Name = "امتحانات", MaxDaysPerMonth = 3 });
                context.WfRequestTypes.AddRange(
                    new WfRequestType { RequestTypeId = (int)WfRequestTypeEnum.Vacation, Name = "Vacation", Arabic_Name = "إجازة" },
                    new WfRequestType { RequestTypeId = (int)WfRequestTypeEnum.CombinedVacationsRequest, Name = "Combined vacations", Arabic_Name = "إجازات مجمعة", SendEmailNotification = true, IsMobile = true });
                context.EmailTemplates.Add(new EmailTemplate
                {
                    EmailTemplateCode = (int)EmailTemplateCodes.VacationRequestExecutionApproverRequired, Subject = "Vacation request to sign:", SubjectAppendCode = (byte)SubjectAppendItems.VacTypeEngName,
                    Body = "<p>Dear @Model.ReceiverUserNameEn, @Model.EmployeeName (@Model.EmployeeCode) asks for @Model.VacationTypeName from @Model.FromDate to @Model.ToDate, @Model.DaysCount days. Sign at @Model.SignatureLink</p>"
                });
                foreach (var code in new[] { (int)NotificationTemplateCodes.SignatureRequiredVacationNotification, (int)EnumNotificationType.EmployeeRequest })
                    context.MobileNotificationTemplates.Add(new MobileNotificationTemplate
                    {
                        NotificationTemplateCode = code, RequestType = (int)EnumRequestType.Combined_Vacations, Title = "Vacation request", Arabic_Title = "طلب إجازة",
                        Body = "@Model.EmployeeName asks for @Model.VacationTypeName", Arabic_Body = "@Model.EmployeeNameAr يطلب إجازة @Model.VacationTypeNameAr"
                    });
                // These keys are added only when absent, so any value an earlier job already
                // stored for the same key is kept.
                var settings = new Dictionary<string, string>
                {
                    ["WFStartPeriodTransaction"] = "1", ["WFVacationBalanceSource"] = "1", ["VacBalanceCalcPeriod"] = "1", ["WFMonthOfEndYear"] = "12",
                    ["WFShowAnnualBalance"] = "true", ["WFShowDayoffBalance"] = "true", ["WFShowHolidayBalance"] = "true", ["WFVacShowOtherBalance"] = "true", ["WFShowEstimatedBalance"] = "true"
                };
                foreach (var setting in settings.Where(p => !context.ConfigParameters.Any(c => c.ConfigKey == p.Key)))
                    context.ConfigParameters.Add(new ConfigParameter { ConfigKey = setting.Key, ConfigValue = setting.Value });
                // The four Vac* parameters are added without that check.
                // VacAboveAnnualBalanceDaysCount 2 is the margin that the
                // CanTakeVacationAboveBalance calls in Run are measured against.
                context.ConfigParameters.AddRange(
                    new ConfigParameter { ConfigKey = "VacVacationAboveBalance", ConfigValue = "true", ConfigCategory = 1 },
                    new ConfigParameter { ConfigKey = "VacAboveAnnualBalanceDaysCount", ConfigValue = "2", ConfigCategory = 1 },
                    new ConfigParameter { ConfigKey = "VacAboveDayoffBalanceDaysCount", ConfigValue = "0", ConfigCategory = 1 },
                    new ConfigParameter { ConfigKey = "VacAboveHolidayBalanceDaysCount", ConfigValue = "0", ConfigCategory = 1 });
                // Both employees use track 1 for the Vacation request type. Track 1 has a single
                // step, signed by user 3, which PrintUnits shows as "step 1 user 3".
                context.EmployeeTracks.AddRange(
                    new EmployeeTrack { EmployeeCode = 101, RequestTypeId = (int)WfRequestTypeEnum.Vacation, TrackCode = 1 },
                    new EmployeeTrack { EmployeeCode = 102, RequestTypeId = (int)WfRequestTypeEnum.Vacation, TrackCode = 1 });
                context.TrackSteps.Add(new TrackStep { TrackCode = 1, StepNumber = 1, UserCode = 3 });
                // Each employee gets twelve months of 2.5 annual days, which is 30 days accrued
                // over 2027. This comes on top of an opening balance of 21 for employee 101 and 3
                // for employee 102.
                foreach (var (employee, opening) in new[] { (101, 21.0), (102, 3.0) })
                    context.VacationDues.Add(new VacationDue
                    {
                        EmployeeCode = employee, VacYear = 2027, Open_Balanc = opening, PYB2 = 2,
                        Months = Enumerable.Range(1, 12).Select(m => new VacationDueMonth { MonthNo = m, Annual = 2.5 }).ToList()
                    });
                // The holiday, 2 March 2027, falls inside the annual line of 1–4 March that
                // NewRequest asks for.
                context.Holidays.Add(new Holiday { HolidayDate = new DateTime(2027, 3, 2), Name = "Founding day" });
                context.SaveChanges();
            }
        }

        /// <summary>
        /// The service as a host builds it, on a unit of work of its own, auditing as user 1.
        /// </summary>
        public static CombinedVacationRequestAppService NewService(Composition composition)
        {
            // The same unit of work is handed to the service and to its WFCommonAppService, so
            // both operate on one set of pending changes.
            var unitOfWork = composition.NewUnitOfWork();
            return new CombinedVacationRequestAppService(unitOfWork, composition.Mapper, new WFCommonAppService(unitOfWork))
            {
                LogData = HeaderData.CreateLogData("127.0.0.1", 1, HeaderData.GetSystemMenuCode((int)RequestTipeId.VacationRequest))
            };
        }

        /// <summary>
        /// A new request of user 1 (Ahmed) for the employees: annual leave 1 to 4 March 2027 and
        /// emergency leave 8 and 9 March, with a ticket attached.
        /// </summary>
        public static CombinedVacationRequestDto NewRequest(string employeeCodes)
        {
            // EmployeeCodes is a comma-separated list, so one call can cover several employees.
            // The other fields are the same for every employee.
            return new CombinedVacationRequestDto
            {
                EmployeeCodes = employeeCodes, AddBy = 1, AddDate = RequestDate, ProvideWorkflowAtAnyTime = true,
                RequestsFiles = new List<RequestsFileDto> { new RequestsFileDto { FileName = "ticket.txt", FileContent = Encoding.UTF8.GetBytes("flight ticket") } },
                CombinedVacationsRequestDetails = new List<CombinedVacationsRequestDetailDto>
                {
                    Line(1, new DateTime(2027, 3, 1), 4),
                    Line(2, new DateTime(2027, 3, 8), 2)
                }
            };
        }

        public static CombinedVacationsRequestDetailDto Line(byte vacationType, DateTime from, byte days, long vacationRequestId = 0)
        {
            // ToDate counts the first day, so the range is inclusive. For example, from 1 March
            // with 4 days gives ToDate 1 + 4 − 1 = 4 March. The edit in Run passes the stored
            // line's id as vacationRequestId, while new lines keep 0.
            return new CombinedVacationsRequestDetailDto { VacationRequestId = vacationRequestId, VacationTypeId = vacationType, FromDate = from, ToDate = from.AddDays(days - 1), DaysCount = days };
        }

        /// <summary>
        /// The message of the request's refusal; null when it is saved.
        /// </summary>
        public static string Refusal(Composition composition, CombinedVacationRequestDto request)
        {
            // Each call saves through a new service. Only DALTATO.Exceptions.CustomException is
            // turned into a message; any other exception propagates to the caller.
            try
            {
                NewService(composition).SaveVacationRequest(request).GetAwaiter().GetResult();
                return null;
            }
            catch (DALTATO.Exceptions.CustomException ex)
            {
                return ex.Message;
            }
        }

        public static void Run(Composition composition)
        {
            AddVacationData(composition);
            var service = NewService(composition);
            // This unit of work is used only to read the two settings. VacOverlappingVacation is
            // not seeded here, so "(none)" is printed when the repository returns null.
            using (var unitOfWork = composition.NewUnitOfWork())
                Console.WriteLine($"== J1 settings through the config-parameter repository: {ConfigParametersKeys.WFVacationBalanceSource} = {unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFVacationBalanceSource)}, {ConfigParametersKeys.VacOverlappingVacation} = {unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacOverlappingVacation) ?? "(none)"}");
            Console.WriteLine("== J13 balances before the request (at 1 March 2027)");
            // The balances are taken over 1–9 March, the span both request lines cover, so that
            // PrintBalances can show the pending amounts afterwards.
            PrintBalances(service);

            Console.WriteLine("== J12 a combined request for employees 101 and 102 with two lines");
            // One save covers both employees, and PrintUnits then lists each employee's lines
            // under its own unit number.
            service.SaveVacationRequest(NewRequest("101,102")).GetAwaiter().GetResult();
            PrintUnits(composition);
            // Only files whose To or Subject header contains "Vacation request" are kept. The
            // seeded template's subject carries that phrase.
            Console.WriteLine($"mails: {string.Join(" | ", Directory.GetFiles(composition.Setting("MailPickupDirectory")).Select(MailSummary).Where(p => p.Contains("Vacation request")))}");
            // Attachments are searched in all subfolders and printed relative to DataFolder, so
            // the printed paths do not depend on where the data folder lives.
            Console.WriteLine($"push notifications: {Directory.GetFiles(composition.Setting("PushNotificationFolder")).Length}; attachments: {string.Join(", ", Directory.GetFiles(composition.Setting("AttachmentsFolder"), "*", SearchOption.AllDirectories).Select(p => Path.GetRelativePath(composition.DataFolder, p)))}");

            Console.WriteLine("== J12 edit of unit 1: the annual line becomes 1 to 5 March, the emergency line goes");
            long annualLine;
            // The lookup finds the stored annual line of unit 1, whose id the edit must reference.
            // First throws if no such line was saved.
            using (var context = composition.NewContext())
                annualLine = context.VacationRequests.Where(p => p.UnitNumber == 1 && p.VacationTypeId == 1).Select(p => p.VacationRequestId).First();
            // The edit names the unit by EmployeeId and UnitNumber and lists only the annual line,
            // with its stored id and 5 days (1–5 March). The emergency line is simply left out of
            // the list.
            var edit = new CombinedVacationRequestDto
            {
                EmployeeId = 101, UnitNumber = 1, AddBy = 1, ModifiedBy = 1, AddDate = RequestDate, ProvideWorkflowAtAnyTime = true,
                CombinedVacationsRequestDetails = new List<CombinedVacationsRequestDetailDto> { Line(1, new DateTime(2027, 3, 1), 5, annualLine) }
            };
            // The edit runs on a fresh service, and therefore on a fresh unit of work, rather than
            // on the one used for the first save.
            service = NewService(composition);
            service.SaveVacationRequest(edit).GetAwaiter().GetResult();
            PrintUnits(composition);
            // Audit rows are counted per combination of table name and action, so the save and the
            // edit show up as separate groups.
            using (var context = composition.NewContext())
                Console.WriteLine($"audit rows: {string.Join(", ", context.AuditData.GroupBy(p => p.TableName + " " + p.Action).Select(p => p.Key + " " + p.Count()))}");

            Console.WriteLine("== J13 balances after the request");
            PrintBalances(service);
            var details = service.GetEmployeeDetailsAndVacationBalance(1, 101, RequestDate, new DateTime(2027, 3, 1), new DateTime(2027, 3, 5), 1);
            Console.WriteLine($"101 with unit 1: annual {details.Anual}, estimated after {details.AnualAfter} (shown {details.ShowEstimatedBalance}), hired {details.HiringDate}{details.HiringDateHijri}, {details.Position_Name} ({details.Position_ArabicName})");
            var byType = service.GetEmployeeVacationBalanceByType(102, RequestDate, new DateTime(2027, 3, 1), new DateTime(2027, 3, 5), 2);
            // The separated annual balance at 15 June is rounded to three decimals for printing.
            Console.WriteLine($"102 balance for emergency leave: {byType.Balance} (collect code {byType.VacationCollectCode}); separated annual at 15 June: {Math.Round(service.GetEmployeeVacationBalanceSeperated(102, RequestDate, null, 1, new DateTime(2027, 6, 15), null, new DateTime(2027, 6, 15), null), 3)}");
            // These start values are passed by reference, and GetCalcVacationMonthYear overwrites
            // them. The printed values are whatever the call leaves in them.
            int year = 2027, month = 1, days = 0, currentMonth = 1;
            DateTime balanceDate = default;
            service.GetCalcVacationMonthYear(new DateTime(2027, 6, 15), null, new DateTime(2027, 6, 20), null, service.GetcBalanceCalcPeriod(1), ref year, ref month, ref days, ref balanceDate, ref currentMonth);
            Console.WriteLine($"balance period of a vacation from 15 June (period setting {service.GetcBalanceCalcPeriod(1)}): {year}/{month}, {days} days into the month, balance date {balanceDate:yyyy-MM-dd}, closed month {currentMonth}");

            Console.WriteLine("== J14 a request refused by a rule");
            // The request keeps NewRequest's header but replaces its lines with ten days of type 3
            // (1–10 April). Type 3 carries GenderTypeCode 2. Refusal prints the exception message,
            // or null if the save goes through.
            var maternity = NewRequest("101");
            maternity.CombinedVacationsRequestDetails = new List<CombinedVacationsRequestDetailDto> { Line(3, new DateTime(2027, 4, 1), 10) };
            Console.WriteLine($"maternity leave for 101: {Refusal(composition, maternity)}");
            Console.WriteLine("== J14 vacation rules and look-ups");
            Console.WriteLine($"collect code of emergency leave: {service.GetVacationCollectCode(2)}; of maternity leave: {service.GetVacationCollectCode(3)}");
            var exams = service.GetVacationToDateIfHaveMaxDaysPerMonth(5, "2027-03-10");
            Console.WriteLine($"exams have a monthly maximum: {exams.HaveMaxDaysPerMonth}, month {exams.MonthStartDate:yyyy-MM-dd} to {exams.MonthEndDate:yyyy-MM-dd}");
            Console.WriteLine($"days off and holidays of 101 from 1 to 7 March: {service.GetVacationDayOffAndHoliday(101, new DateTime(2027, 3, 1), new DateTime(2027, 3, 7))}");
            // With VacAboveAnnualBalanceDaysCount 2, 12 days on a balance of 10 is 2 days above
            // the balance and 13 days is 3 days above.
            Console.WriteLine($"12 annual days on a balance of 10 (2 allowed above): {service.CanTakeVacationAboveBalance(12, 10, 1)}; 13 days: {service.CanTakeVacationAboveBalance(13, 10, 1)}");
            // The answer depends on the hiring dates stored for employees 101 and 103 by
            // EmployeesExample, measured against 1 June 2022.
            Console.WriteLine($"24 months of service on 1 June 2022: 101 {service.CheckEmployeeHiringFromMonths(24, 101, new DateTime(2022, 6, 1))}, 103 {service.CheckEmployeeHiringFromMonths(24, 103, new DateTime(2022, 6, 1))}");
            // The check reuses NewRequest's two lines (1–4 and 8–9 March). It sets EmployeeId,
            // which NewRequest leaves unset.
            var check = NewRequest("102");
            check.EmployeeId = 102;
            Console.WriteLine($"fingerprint check of 102 on 1 to 9 March: {service.CheckEmpHaveFingerprint(check)}");
            // The notification goes to user 3 only, with an empty employee list. Its details match
            // unit 2's annual line of 1–4 March.
            service.SendNotification(new CombinedVacationRequestDto { EmployeeId = 102, UnitNumber = 2, AddBy = 1, AddDate = RequestDate, VacationRequestId = 1, FromDate = new DateTime(2027, 3, 1), ToDate = new DateTime(2027, 3, 4), VacationTypeName = "Annual", VacationTypeNameAr = "سنوية" },
                new List<EmployeeDto>(), new List<int> { 3 });
            // The file that sorts last by name is read as the newest. This line throws if the
            // folder is empty or the JSON lacks userIds, title or body.
            var push = JsonDocument.Parse(File.ReadAllText(Directory.GetFiles(composition.Setting("PushNotificationFolder")).OrderBy(p => p).Last())).RootElement;
            Console.WriteLine($"notification to users {string.Join(",", push.GetProperty("userIds").EnumerateArray())}: {push.GetProperty("title").GetString()}: {push.GetProperty("body").GetString()}");
        }

        private static void PrintBalances(CombinedVacationRequestAppService service)
        {
            foreach (int employee in new[] { 101, 102 })
            {
                // The range 1–9 March covers both request lines, so after the save the pending
                // amounts include them.
                var balance = service.GetEmployeeVacationBalance(employee, RequestDate, new DateTime(2027, 3, 1), new DateTime(2027, 3, 9));
                Console.WriteLine($"{employee}: annual {balance.Annual}, day off {balance.DayOff}, total {balance.TotalVacationsBalance}; pending annual {balance.PendingAnnual}, total pending {balance.TotalPendingVacationsBalance}; {balance.Position}, {balance.DepartmentName}, hired {balance.HiringDateString}");
            }
        }

        private static void PrintUnits(Composition composition)
        {
            // Include loads each line's signatures with it. Sorting by unit, then by id, keeps
            // each unit's lines together in save order.
            using (var context = composition.NewContext())
                foreach (var line in context.VacationRequests.Include(p => p.VacationRequestSignatures).OrderBy(p => p.UnitNumber).ThenBy(p => p.VacationRequestId).ToList())
                    Console.WriteLine($"unit {line.UnitNumber}: line {line.VacationRequestId} of {line.EmployeeId}, type {line.VacationTypeId}, {line.FromDate:yyyy-MM-dd} to {line.ToDate:yyyy-MM-dd}, {line.DaysCount} days, track {line.TrackCode}, signers {string.Join(",", line.VacationRequestSignatures.Select(p => $"step {p.StepNumber} user {p.UserCode}"))}, edited by {line.ModifiedBy?.ToString() ?? "-"}");
        }

        private static string MailSummary(string file)
        {
            var lines = File.ReadAllLines(file);
            // Only the To: and Subject: header lines are kept, joined by spaces, so one mail fits
            // on one output line.
            return string.Join(" ", lines.Where(p => p.StartsWith("To:") || p.StartsWith("Subject:")));
        }
    }
}
