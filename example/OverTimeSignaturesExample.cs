/*
 * Seeds an overtime request with two final-signature steps, a shift and one day's attendance, then
 * drives OverTimeRequestFinalSignaturesAppService through listing, reading, preparing, signing and
 * calculating. Seed writes the rows through one context and puts the signers' images and the
 * attachment either in Azure blob storage or in the local files folder. It returns the ids that
 * Run passes on. Run uses one unit of work for J15 to J17, saving the two signatures in step
 * order, and a second one to read the saved state, list the mail and push files and compute J18.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Azure.Storage.Blobs;
using BLL.Workflow.AppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow.AdministrativeRequests.Dto;
using WorkFlow.Enums;

namespace Example
{
    /// <summary>
    /// J15 to J18: an overtime request with two final-signature steps and the attendance of its
    /// day; the first signer's pending list, the details he signs from, his signature and then the
    /// last one, with the mails and pushes they send; and the employees' final calculation.
    /// </summary>
    public static class OverTimeSignaturesExample
    {
        /// <summary>
        /// The request's day. Decisions are dated the next day at 09:30, and J18 searches from this
        /// day to this same day.
        /// </summary>
        public static readonly DateTime Day = new DateTime(2026, 12, 10);
        /// <summary>
        /// Employee 501 owns the request and user 51 creates it. Users 52 and 53 sign steps 1 and
        /// 2.
        /// </summary>
        public const int EmployeeId = 501, Creator = 51, FirstSigner = 52, LastSigner = 53;

        public static void Run(Composition composition)
        {
            // true makes Seed store WFWorkedAzure as true and upload the images and the attachment
            // to blob containers.
            var sample = Seed(composition, true);
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                var service = NewService(composition, unitOfWork);
                Console.WriteLine("== J15 a user's pending final signatures");
                // Asks for page 1, up to 10 rows, of the first signer's pending signatures.
                // TotalCount is the count over all pages and is repeated on every row.
                var page = service.GetOverTimeRequestFinalSignaturesByUser(new RequestSearchDto { UserId = FirstSigner, PagingRequest = new PagingRequest { Page = 1, PageSize = 10 } });
                foreach (var row in page)
                    Console.WriteLine($"signature {row.OverTimeRequestFinalSignatureId} step {row.StepNumber} of request {row.OverTimeRequestId}: {row.EmployeeName} on {row.RequestDate:yyyy-MM-dd}, department approval {row.DepartmentApprovalName}, reason {row.RequestReason} ({page.TotalCount} in all)");

                Console.WriteLine("== J16 signature details");
                // sample.first is the id of the step-1 signature that Seed returned.
                var signature = service.GetFinalSignatureById(sample.first);
                Console.WriteLine($"signature {signature.OverTimeRequestFinalSignatureId}: user {signature.UserId}, step {signature.StepNumber}, turn {signature.Turn}");
                // .Result waits for the returned task. A step's UserImage prints as "none" when it
                // is null.
                foreach (var step in service.GetOverTimeRequestsFinalSignatures(sample.request).Result)
                    Console.WriteLine($"step {step.StepNumber}: {step.UserName}, image from Azure blob storage: {step.UserCodeNavigation.UserImage ?? "none"}");
                var details = service.GetFinalSigWithDetails(sample.first);
                // The details give the requested minutes (120 in the seed) next to the actual
                // minutes that are later passed to the first decision.
                Console.WriteLine($"details: type {details.OvertimeTypeName}, depends on {details.OverTimeDependOnName}, shift {details.ShiftName} {details.ShiftFromTime}-{details.ShiftToTime}, attendance overtime {details.OverTimeFromAttandance}-{details.OverTimeToAttandance} = {details.OverMinutes} minutes, requested {details.OverTimeRequest.MinutesCount}, actual {details.OverTimeRequestFinalSignature.ActualMinutes}");
                // FileContent?.Length ?? 0 prints 0 when no attachment content comes back.
                var prepared = service.PrepareOverTimeFinal(sample.request).Result;
                Console.WriteLine($"prepared: employee {prepared.EmployeeInfo.EmployeeCode} {prepared.EmployeeInfo.English_Name}, attachment {prepared.OverTimeRequest.FileName} ({prepared.OverTimeRequest.FileContent?.Length ?? 0} base64 characters), factor {prepared.Factor}, balance due {prepared.BalanceDueDay} day, actual {prepared.OverTimeRequestFinalSignature.ActualMinutes} minutes");
                Console.WriteLine($"depend-on names: 0 {service.GetOvertimeDependOnType(0)}, 1 {service.GetOvertimeDependOnType(1)}, 2 {service.GetOvertimeDependOnType(2)}");

                Console.WriteLine("== J17 save a final signature");
                // The first signer approves using the actual minutes taken from the details. The
                // returned value is printed as the next signer.
                var next = service.SaveOverTimeFinalSignature(Decision(sample.request, sample.first, FirstSigner, details.OverTimeRequestFinalSignature.ActualMinutes, "Checked against attendance"));
                Console.WriteLine($"first signature saved, next signer: user {next}");
                // The step-2 signature is saved after step 1, in the order the seed gave the
                // steps, and with no comment.
                next = service.SaveOverTimeFinalSignature(Decision(sample.request, sample.last, LastSigner, details.OverTimeRequestFinalSignature.ActualMinutes, null));
                Console.WriteLine($"last signature saved, next signer: user {next}");
            }
            // A new unit of work reads the request and its steps after both saves, so it shows
            // what was stored rather than objects held by the first unit of work.
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                var request = unitOfWork.OverTimeRequestRepo.GetDetails(sample.request);
                Console.WriteLine($"request {request.OverTimeRequestId}: final approval {request.FinalApproval}, cost centre {request.CostCenter}, cost {request.Cost}");
                foreach (var step in unitOfWork.OverTimeRequestFinalSignatureRepo.GetOverTimeRequestsFinalSignatures(sample.request))
                    Console.WriteLine($"step {step.StepNumber}: turn {step.Turn}, approved {step.Approved}, actual {step.ActualMinutes} minutes, signed {step.SignatureDate:yyyy-MM-dd} {step.SignatureTime} ({step.SignatureDateHijri})");
                // Mail files in the pickup folder are ordered by last write time so they print in
                // the order they were written. Only their To and Subject lines are shown.
                foreach (var mail in Directory.GetFiles(composition.Setting("MailPickupDirectory")).OrderBy(File.GetLastWriteTimeUtc))
                    Console.WriteLine("mail: " + string.Join(" | ", File.ReadAllLines(mail).Where(p => p.StartsWith("To:") || p.StartsWith("Subject:"))));
                // Push files are ordered by name. Regex.Unescape turns escape sequences in the
                // saved text back into characters, then line breaks are replaced with spaces and
                // double spaces are removed so each push fits on one line.
                foreach (var push in Directory.GetFiles(composition.Setting("PushNotificationFolder")).OrderBy(p => p))
                    Console.WriteLine("push: " + Regex.Unescape(File.ReadAllText(push)).Replace(Environment.NewLine, " ").Replace("  ", ""));

                Console.WriteLine("== J18 employees' final overtime calculation");
                var service = NewService(composition, unitOfWork);
                // The from and to dates are both the sample day, so only that day's requests are
                // calculated.
                foreach (var row in service.CalculateEmployeesOvertimeFinal(new RequestSearchDto { SrchFromDate = Day, SrchToDate = Day }))
                    Console.WriteLine($"employee {row.EmployeeId} {row.EmployeeName}, request {row.OverTimeRequestId} on {row.RequestDate:yyyy-MM-dd}: {row.OvertimeTypeName}, shift {row.ShiftName} {row.ShiftFromTime}-{row.ShiftToTime}, attendance {row.OverTimeFromAttandance}-{row.OverTimeToAttandance} = {row.OverMinutes} minutes, requested {row.MinutesCount}, actual {row.ActualMinutes}");
            }
        }

        /// <summary>
        /// Builds the service on the given unit of work and mapper, with SendMailData built from
        /// true and false. Run builds a separate service for each of its units of work.
        /// </summary>
        public static OverTimeRequestFinalSignaturesAppService NewService(Composition composition, IUnitOfWork unitOfWork)
        {
            return new OverTimeRequestFinalSignaturesAppService(unitOfWork, composition.Mapper)
            {
                SendMailData = HeaderData.SendMailData(true, false)
            };
        }

        /// <summary>
        /// A decision saved from the pending list with the actual minutes the signer saw.
        /// </summary>
        public static OverTimeRequestFinalSignatureDto Decision(long request, long signature, int user, double? actualMinutes, string comment, byte approved = (byte)RequestStatusEnum.Approved)
        {
            // FromSaveIndex marks the decision as coming from the pending list. CostCenter 12
            // differs from the request's seeded 10, and the request read back afterwards prints
            // which value it ends with.
            return new OverTimeRequestFinalSignatureDto
            {
                OverTimeRequestId = request,
                OverTimeRequestFinalSignatureId = signature,
                UserId = user,
                Approved = approved,
                ActualMinutes = actualMinutes,
                SignatureComment = comment,
                SignatureDate = Day.AddDays(1).AddHours(9.5),
                CostCenter = 12,
                FromSaveIndex = true
            };
        }

        /// <summary>
        /// The sample records: overtime types and settings, the employees and users, the overtime
        /// request type with its templates, a track mailing the personnel-supervisor user type at its end, a
        /// fixed 08:00-16:00 shift with the employee's attendance of the day (07:50 to 18:30), and a
        /// 16:00-18:00 request signed in two steps with an attachment; the signers' images sit in
        /// Azure blob storage or in the local folder. Returns the request and its two signatures.
        /// </summary>
        public static (long request, long first, long last) Seed(Composition composition, bool workedAzure)
        {
            // 120 minutes and 2 hours match the span from 16:00 to 18:00. Step 1 starts with Turn
            // 0 and step 2 with Turn 2. The signature ids are generated by the save and are read
            // back at the end.
            var request = new OverTimeRequest
            {
                EmployeeId = EmployeeId, RequestDate = Day, TimeFrom = new TimeSpan(16, 0, 0), TimeTo = new TimeSpan(18, 0, 0), MinutesCount = 120, HoursCount = 2,
                OvertimeTypeCode = (int)Utility.OverTime.BT_Sang, CostCenter = 10, Cost = 90, MainType = 1, RequestReason = "Month-end closing", FileName = "closing-plan.txt",
                TrackCode = 1, FinalApprovalTrackCode = 1, DepartmentApproval = (byte)RequestStatusEnum.Approved, RecordAddBy = Creator, RecordAddDate = Day.AddHours(-6),
                WfOverTimeRequestFinalSignatures = new[]
                {
                    new OverTimeRequestFinalSignature { StepNumber = 1, UserId = FirstSigner, Turn = 0 },
                    new OverTimeRequestFinalSignature { StepNumber = 2, UserId = LastSigner, Turn = 2 }
                }
            };
            using (var context = composition.NewContext())
            {
                AddOvertimeTypes(context);
                // A setting is added only when its key is not stored yet, so a later Seed on the
                // same database keeps the values that are already there.
                var settings = new Dictionary<string, string>
                {
                    ["WFWorkedAzure"] = workedAzure.ToString(), ["WFStartPeriodTransaction"] = "1", ["WFOvertimeFinalFromTimeAttandanceOnly"] = "false", ["WfCalculateOvertimeBeforeShift"] = "false",
                    ["WFMinOverTimeHoursCount"] = "1", ["WFMaxOverTimeHoursCount"] = "6", ["WFOverTimeNumberShiftHours"] = "8", ["WFPlacementOvertimeFinalHoursToShifthours"] = "false", ["WFMonthelyWorkingDays"] = "30", ["WFDailyWorkingHours"] = "8"
                };
                foreach (var setting in settings.Where(p => !context.ConfigParameters.Any(c => c.ConfigKey == p.Key)))
                    context.ConfigParameters.Add(new ConfigParameter { ConfigKey = setting.Key, ConfigValue = setting.Value });
                context.Employees.AddRange(
                    new Employee { EmployeeCode = EmployeeId, Name = "Khaled Nasser", ArabicName = "خالد ناصر", EMail = "khaled@mail.example.com" },
                    new Employee { EmployeeCode = 502, Name = "Mona Adel", ArabicName = "منى عادل", EMail = "mona@mail.example.com" },
                    new Employee { EmployeeCode = 503, Name = "Yousef Hamdi", ArabicName = "يوسف حمدي", EMail = "yousef@mail.example.com" });
                context.SecurityUsers.AddRange(
                    new SecurityUser { SecurityUserCode = Creator, UserName = "khaled", Name = "Khaled N.", Arabic_Name = "خالد ن.", EmployeeCode = EmployeeId, IsActive = true },
                    new SecurityUser { SecurityUserCode = FirstSigner, UserName = "mona", Name = "Mona A.", Arabic_Name = "منى ع.", EmployeeCode = 502, IsActive = true },
                    new SecurityUser { SecurityUserCode = LastSigner, UserName = "yousef", Name = "Yousef H.", Arabic_Name = "يوسف ح.", EmployeeCode = 503, IsActive = true });
                context.WfRequestTypes.Add(
                    new WfRequestType { RequestTypeId = (int)RequestTypeEnum.OverTimeRequest, Name = "Overtime", Arabic_Name = "عمل إضافي", SendEmailNotification = true, IsMobile = true });
                context.WfRequestStatuses.AddRange(
                    new WfRequestStatus { RequestStatusCode = (byte)RequestStatusEnum.UnderProcedure, RequestStatusName = "تحت الإجراء", RequestStatusNameEn = "Under procedure" },
                    new WfRequestStatus { RequestStatusCode = (byte)RequestStatusEnum.Approved, RequestStatusName = "معتمد", RequestStatusNameEn = "Approved" },
                    new WfRequestStatus { RequestStatusCode = (byte)RequestStatusEnum.Refused, RequestStatusName = "مرفوض", RequestStatusNameEn = "Refused" });
                // The after-track user types are stored as text, here the personnel supervisor's
                // number. Templates 33 and 34 are used after an approved track and after a refused
                // one.
                context.Tracks.Add(new Track { TrackCode = 1, Name = "Overtime final approval", SendEmailAfterTrackToUserTypes = ((int)UserTypes.PersonnelSupervisor).ToString(), EmailUserTypeAfterTrackTemplateCode = 33, EmailUserTypeRefusedAfterTrackTemplateCode = 34 });
                // Every mail template shares one body, whose @Model placeholders are the employee,
                // date, minutes, hours and signer.
                foreach (var (code, subject) in new[] { ((int)EmailTemplateItems.NewOverTimeRequest, "Overtime request waiting for your signature"), ((int)EmailTemplateItems.OverTimeRequestApproved, "Overtime request approved"), ((int)EmailTemplateItems.OverTimeRequestRefused, "Overtime request refused"), (33, "Overtime approved: book it"), (34, "Overtime refused") })
                    context.EmailTemplates.Add(new EmailTemplate { EmailTemplateCode = code, Subject = subject, SubjectAppendCode = 2, Body = "<p>@Model.EmployeeName, @Model.RequestDate: @Model.TotalMinutes minutes (@Model.TotalHours h), signed by @Model.SignatoryName.</p>" });
                // Every push template belongs to the overtime request type and uses the same title
                // in both languages.
                foreach (var (code, title) in new[] { ((int)NotificationTemplateEnum.OverTimeRequestFinalApproved, "Overtime approved"), ((int)NotificationTemplateEnum.OverTimeRequestFinalRefused, "Overtime refused"), ((int)NotificationTemplateEnum.OverTimeRequestFinal, "Overtime"), ((int)NotificationTemplateEnum.RequestApprovedFinal, "Request approved"), ((int)NotificationTemplateEnum.RequestRefusedFinal, "Request refused") })
                    context.MobileNotificationTemplates.Add(new MobileNotificationTemplate { NotificationTemplateCode = code, RequestType = (int)RequestTypeEnum.OverTimeRequest, Title = title, Arabic_Title = title, Body = "@Model.EmployeeName @Model.RequestDate @Model.SignatoryName", Arabic_Body = "@Model.EmployeeNameAr @Model.RequestDate @Model.SignatoryNameAr" });
                context.ShiftsTypes.Add(new ShiftsType { ShiftCode = 1, Name = "Morning shift", Arabic_Name = "الوردية الصباحية", ShiftTimeTypeCode = 1, ShiftTimeFrom = "08:00", ShiftTimeTo = "16:00", WorkingHours = 8 });
                // The employee's attendance runs from 07:50 to 18:30 on shift 1, which covers both
                // the shift and the requested 16:00 to 18:00.
                context.TimeAttendances.Add(new TimeAttendance { EmployeeCode = EmployeeId, PeriodYear = Day.Year, PeriodMonth = Day.Month, AttendanceDate = Day, ShiftCode = 1, AcTimeIn = "07:50", AcTimeOut = "18:30" });
                context.OverTimeRequests.Add(request);
                context.SaveChanges();
            }
            // Each file goes either to a subfolder of the local files folder or to a blob
            // container with the same name. Upload with true overwrites a blob that already
            // exists.
            foreach (var (folder, name, content) in new[] { ("userimages", "502.jpg", "mona's picture"), ("userimages", "503.jpg", "yousef's picture"), ("attachments", "closing-plan.txt", "Closing plan for December") })
            {
                if (!workedAzure)
                {
                    Directory.CreateDirectory(Path.Combine(AppConfiguration.LocalFilesFolder, folder));
                    File.WriteAllText(Path.Combine(AppConfiguration.LocalFilesFolder, folder, name), content);
                    continue;
                }
                var container = new BlobContainerClient(AppConfiguration.AzureStorageConnectionString, folder);
                container.CreateIfNotExists();
                container.GetBlobClient(name).Upload(BinaryData.FromString(content), true);
            }
            // The steps are sorted by StepNumber, so first and last do not depend on the
            // collection's order. Their ids were set by SaveChanges above.
            var steps = request.WfOverTimeRequestFinalSignatures.OrderBy(p => p.StepNumber).ToList();
            return (request.OverTimeRequestId, steps[0].OverTimeRequestFinalSignatureId, steps[1].OverTimeRequestFinalSignatureId);
        }

        /// <summary>
        /// The pay bands the overtime example prices with, for those not there yet, and type 11
        /// that splits a request into its morning and evening parts.
        /// </summary>
        private static void AddOvertimeTypes(WorkflowContext context)
        {
            // The first three types cover consecutive time bands with factors 1.25, 1.5 and 2.
            // Only the afternoon type has a BalanceFactor, which is 2.
            var types = new[]
            {
                new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Sang, Name = "Morning", Arabic_Name = "صباحي", FromTime = new TimeSpan(8, 0, 0), ToTime = new TimeSpan(17, 59, 0), Factor = 1.25 },
                new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Chieu, Name = "Afternoon", Arabic_Name = "مسائي", FromTime = new TimeSpan(18, 0, 0), ToTime = new TimeSpan(21, 59, 0), Factor = 1.5, BalanceFactor = 2 },
                new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Dem, Name = "Night", Arabic_Name = "ليلي", FromTime = new TimeSpan(22, 0, 0), ToTime = new TimeSpan(23, 59, 0), Factor = 2 },
                new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Theo_Tuan, Name = "Weekly", Arabic_Name = "أسبوعي", Factor = 1 },
                new OvertimeType { OvertimeTypeCode = 11, Name = "Morning and evening", Arabic_Name = "صباحي ومسائي", Factor = 1.5 }
            };
            // The codes already stored are read first and skipped, so seeding twice adds no
            // duplicate types.
            var present = context.OvertimeTypes.Select(p => p.OvertimeTypeCode).ToList();
            context.OvertimeTypes.AddRange(types.Where(p => !present.Contains(p.OvertimeTypeCode)));
        }
    }
}
