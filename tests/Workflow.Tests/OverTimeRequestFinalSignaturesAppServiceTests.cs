/*
 * Tests the overtime final signature service against the OverTimeSignaturesExample data. That data
 * is one request from 16:00 to 18:00 (120 minutes), attendance until 18:30, and two signature
 * steps for FirstSigner and then LastSigner. Each test seeds a fresh composition and changes rows
 * or settings with raw SQL. It then runs every service call through its own unit of work, so each
 * call sees what earlier ones saved. The tests cover listing, details, actual minutes (the smaller
 * of attended and requested, per band when split), cost, turn and state checks, and the
 * after-track employee rule. SalaryOf and Forward stand a fixed salary in for the salary query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Example;
using Microsoft.EntityFrameworkCore;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AdministrativeRequests.Resource;
using Models.Workflow.Resource;
using WorkFlow.Enums;
using Xunit;
using static Example.OverTimeSignaturesExample;

namespace Workflow.Tests
{
    public class OverTimeRequestFinalSignaturesAppServiceTests
    {
        /// <summary>
        /// The example's request (16:00-18:00, 120 minutes) with the employee's attendance of the
        /// day (07:50 to 18:30), the files in the local folder.
        /// </summary>
        private static (Composition composition, long request, long first, long last) Sample(string name)
        {
            var composition = TestComposition.New(name);
            // Seed returns the request id and the ids of its first and last signature steps.
            var (request, first, last) = Seed(composition, false);
            return (composition, request, first, last);
        }

        private static void Sql(Composition composition, FormattableString sql)
        {
            // Each statement runs in its own short-lived context. ExecuteSql turns the
            // interpolated values into parameters rather than pasting them into the text.
            using (var context = composition.NewContext())
                context.Database.ExecuteSql(sql);
        }

        private static void SetConfig(Composition composition, string key, string value)
        {
            // The key and the value both go in as parameters, so "true" is stored as the text
            // value of the setting.
            Sql(composition, $"UPDATE ConfigParameter SET ConfigValue = {value} WHERE ConfigKey = {key}");
        }

        private static T Use<T>(Composition composition, Func<BLL.Workflow.AppServices.AdministrativeRequests.OverTimeRequestFinalSignaturesAppService, T> job)
        {
            // The unit of work is disposed as soon as job returns, so job must finish all its work
            // inside. That is why async results are read with .Result within the lambda.
            using (var unitOfWork = composition.NewUnitOfWork())
                return job(NewService(composition, unitOfWork));
        }

        [Fact]
        public void J15_PendingSignaturesOfAUser()
        {
            var (composition, request, first, _) = Sample(nameof(J15_PendingSignaturesOfAUser));
            // Page 1 of size 5 for FirstSigner, from the example's day.
            var page = Use(composition, s => s.GetOverTimeRequestFinalSignaturesByUser(new RequestSearchDto { UserId = FirstSigner, SrchFromDate = Day, PagingRequest = new PagingRequest { Page = 1, PageSize = 5 } }));
            var row = Assert.Single(page);
            // TotalCount is 1: only the first step is pending for FirstSigner, since the last step
            // waits for it.
            Assert.Equal((first, request, 1, "خالد ناصر", "معتمد", 1), (row.OverTimeRequestFinalSignatureId, row.OverTimeRequestId, row.StepNumber, row.EmployeeName, row.DepartmentApprovalName, page.TotalCount));
        }

        [Fact]
        public void J16_SignatureDetails()
        {
            var (composition, request, first, _) = Sample(nameof(J16_SignatureDetails));
            Assert.Equal(FirstSigner, Use(composition, s => s.GetFinalSignatureById(first)).UserId);
            var steps = Use(composition, s => s.GetOverTimeRequestsFinalSignatures(request).Result);
            // UserName is the login and the Arabic name joined by " - ", in step order.
            Assert.Equal(new[] { "mona - منى عادل", "yousef - يوسف حمدي" }, steps.Select(p => p.UserName));
            // UserImage holds the stored picture bytes as base64.
            Assert.Equal("mona's picture", Encoding.UTF8.GetString(Convert.FromBase64String(steps[0].UserCodeNavigation.UserImage)));
            var details = Use(composition, s => s.GetFinalSigWithDetails(first));
            // Overtime attended runs from the requested start 16:00 to the clock-out 18:30, giving
            // 150 minutes. The actual figure is min(150, 120) = 120.
            Assert.Equal(("16:00", "18:30", 150.0, 120.0, "الوردية الصباحية"), (details.OverTimeFromAttandance, details.OverTimeToAttandance, details.OverMinutes, details.OverTimeRequestFinalSignature.ActualMinutes.Value, details.ShiftName));
            // The refused-comment flag is switched on for request type 11, and
            // PrepareOverTimeFinal reports it below.
            Sql(composition, $"UPDATE WF_RequestType SET SignatureRefusedComentMandatory = 1 WHERE RequestTypeId = 11");
            var prepared = Use(composition, s => s.PrepareOverTimeFinal(request).Result);
            // The factor 1.25 and balance of 1.0 come from the seeded data. CantEdit is false
            // because nothing blocks the edit.
            Assert.Equal((501, 1.25, 1.0, 120.0, false), (prepared.EmployeeInfo.EmployeeCode, prepared.Factor, prepared.BalanceDueDay, prepared.OverTimeRequestFinalSignature.ActualMinutes.Value, prepared.CantEdit));
            Assert.Equal((false, true), (prepared.SignatureApprovedCommentMandatory, prepared.SignatureRefusedComentMandatory));
            Assert.NotNull(prepared.OverTimeRequest.FileContent);
            Assert.Equal(OverTimeRequestRes.DependOnPermission, Use(composition, s => s.GetOvertimeDependOnType(2)));
        }

        [Fact]
        public void J17_SaveFinalSignatures()
        {
            var (composition, request, first, last) = Sample(nameof(J17_SaveFinalSignatures));
            // Saving the first step returns the next signer's user id; saving the last returns 0,
            // as no step follows.
            Assert.Equal(LastSigner, Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, first, FirstSigner, 120, "ok"))));
            Assert.Equal(0, Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, last, LastSigner, 120, null))));
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                var stored = unitOfWork.OverTimeRequestRepo.GetById(request);
                // Once the last step is approved, the request gets its final approval and cost
                // center 12.
                Assert.Equal(((byte)1, 12), (stored.FinalApproval, stored.CostCenter.Value));
                Assert.All(stored.WfOverTimeRequestFinalSignatures, p => Assert.Equal(((byte)1, (byte)1, 120.0), (p.Turn, p.Approved, p.ActualMinutes.Value)));
            }
            // The mail and notification counts are read from the folders the composition's
            // settings name, after both saves.
            Assert.Equal(4, Directory.GetFiles(composition.Setting("MailPickupDirectory")).Length);
            Assert.Equal(3, Directory.GetFiles(composition.Setting("PushNotificationFolder")).Length);
        }

        [Fact]
        public void J18_EmployeesFinalCalculation()
        {
            var (composition, request, _, _) = Sample(nameof(J18_EmployeesFinalCalculation));
            var row = Assert.Single(Use(composition, s => s.CalculateEmployeesOvertimeFinal(new RequestSearchDto { SrchFromDate = Day, SrchToDate = Day })));
            // The one row combines the request's 120 minutes with the 150 attended from 16:00 to
            // 18:30.
            Assert.Equal((request, 150.0, 120.0, "صباحي", "16:00", "18:30"), (row.OverTimeRequestId.Value, row.OverMinutes, row.ActualMinutes.Value, row.OvertimeTypeName, row.OverTimeFromAttandance, row.OverTimeToAttandance));
        }

        [Fact]
        public void ActualMinutesAreTheSmallerOfAttendanceAndRequested_AndStoredOnceASignatureIsDone()
        {
            var (composition, request, first, last) = Sample(nameof(ActualMinutesAreTheSmallerOfAttendanceAndRequested_AndStoredOnceASignatureIsDone));
            // A clock-out of 17:10 gives 70 attended minutes from 16:00, below the 120 requested,
            // so 70 is the actual figure.
            Sql(composition, $"UPDATE TimeAttendance SET AcTimeOut = '17:10'");
            Assert.Equal(70, Use(composition, s => s.GetFinalSigWithDetails(first)).OverTimeRequestFinalSignature.ActualMinutes);
            Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, first, FirstSigner, 70, null)));

            // Later attendance changes no longer count: the first signature's figures are shown
            // and copied to the last.
            Sql(composition, $"UPDATE TimeAttendance SET AcTimeOut = '19:00'");
            Assert.Equal(70, Use(composition, s => s.GetFinalSigWithDetails(first)).OverTimeRequestFinalSignature.ActualMinutes);
            Assert.Equal(70, Use(composition, s => s.GetFinalSigWithDetails(last)).OverTimeRequestFinalSignature.ActualMinutes);
            Assert.Equal(70, Use(composition, s => s.PrepareOverTimeFinal(request).Result).OverTimeRequestFinalSignature.ActualMinutes);
            Assert.Equal(70, Use(composition, s => s.CalculateEmployeesOvertimeFinal(new RequestSearchDto { SrchEmployeeId = EmployeeId })).Single().ActualMinutes);
            // LastSigner submits 180, but the figure stored from the first signature (70) is kept,
            // as the next assert shows.
            Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, last, LastSigner, 180, null)));
            Assert.Equal(70, Use(composition, s => s.GetFinalSignatureById(last)).ActualMinutes);
        }

        [Fact]
        public void Type11SplitsMorningAndEvening()
        {
            var (composition, request, first, _) = Sample(nameof(Type11SplitsMorningAndEvening));
            // The type 11 request now asks for 16:00 to 20:00, that is 240 minutes.
            Sql(composition, $"UPDATE WF_OverTimeRequest SET OvertimeTypeCode = 11, TimeTo = '20:00:00', MinutesCount = 240");
            Sql(composition, $"UPDATE TimeAttendance SET AcTimeOut = '19:00'");
            // The morning band ends at 17:59: 16:00-20:00 asked for is 119 morning and 121 evening
            // minutes, 16:00-19:00 attended is 119 and 61; each part takes the smaller.
            var details = Use(composition, s => s.GetFinalSigWithDetails(first));
            Assert.Equal((119.0, 121.0, 119.0, 61.0), (details.OverMinutesMorning, details.OverMinutesEvening, details.AttandanceOverMinutesMorning, details.AttandanceOverMinutesEvening));
            Assert.Equal((119.0, 61.0), (details.OverTimeRequestFinalSignature.ActualMinutesMorning.Value, details.OverTimeRequestFinalSignature.ActualMinutesEvening.Value));
            var prepared = Use(composition, s => s.PrepareOverTimeFinal(request).Result);
            // Each band has its own factor: 1.25 for morning and 1.5 for evening.
            Assert.Equal((1.25, 1.5), (prepared.FactorMorning, prepared.FactorEvening));
        }

        [Fact]
        public void CostIsHoursTimesFactorTimesHourlyRate_WhenTakenFromAttendance()
        {
            var (composition, request, first, _) = Sample(nameof(CostIsHoursTimesFactorTimesHourlyRate_WhenTakenFromAttendance));
            // With this setting, the final figures come from attendance alone.
            SetConfig(composition, "WFOvertimeFinalFromTimeAttandanceOnly", "true");
            // A 17:30 clock-out gives 90 attended minutes from 16:00.
            Sql(composition, $"UPDATE TimeAttendance SET AcTimeOut = '17:30'");
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                // The basic salary comes from a stored procedure that needs SQL Server; here the
                // salary lines are given.
                var service = NewService(composition, SalaryOf(unitOfWork, 9000));
                service.SaveOverTimeFinalSignature(Decision(request, first, FirstSigner, 90, null));
            }
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                // 90 minutes round to 2 hours; 2 x 1.25 (morning band) x 9000 / 30 / 8 = 93.75.
                var stored = unitOfWork.OverTimeRequestRepo.GetDetails(request);
                // The request is rewritten from the final figures: 90 minutes, type code 1 and
                // UpdatedFromFinal set.
                Assert.Equal((90.0, 2.0, 2.5, 93.75, true, 1), (stored.MinutesCount, stored.HoursCount.Value, stored.HoursCountAfterFactor.Value, stored.Cost.Value, stored.UpdatedFromFinal, stored.OvertimeTypeCode.Value));
            }
        }

        [Fact]
        public void AttendanceOnlySettingTakesAttendanceAndNeedsIt()
        {
            var (composition, request, first, _) = Sample(nameof(AttendanceOnlySettingTakesAttendanceAndNeedsIt));
            SetConfig(composition, "WFOvertimeFinalFromTimeAttandanceOnly", "true");
            // With the setting on, the actual figure is the full 150 attended minutes rather than
            // min(150, 120). The type becomes BT_Theo_Tuan.
            var row = Use(composition, s => s.CalculateEmployeesOvertimeFinal(new RequestSearchDto())).Single();
            Assert.Equal((150.0, (int)Utility.OverTime.BT_Theo_Tuan), (row.ActualMinutes.Value, row.OvertimeTypeCode.Value));

            // Without attendance, preparing is blocked and saving throws, both with the same
            // message.
            Sql(composition, $"DELETE FROM TimeAttendance");
            var prepared = Use(composition, s => s.PrepareOverTimeFinal(request).Result);
            Assert.Equal((true, OverTimeRequestRes.MsgOvertimeFinalFromTimeAttandanceNotVaild), (prepared.CantEdit, prepared.ErrorMessage));
            var error = Assert.Throws<CustomException>(() => Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, first, FirstSigner, 120, null))));
            Assert.Equal(OverTimeRequestRes.MsgOvertimeFinalFromTimeAttandanceNotVaild, error.Message);
        }

        [Fact]
        public void ShiftWithoutClockInIsShownAndSaved()
        {
            var (composition, request, first, _) = Sample(nameof(ShiftWithoutClockInIsShownAndSaved));
            // Overtime before the shift is counted here, the clock-in is removed, and the request
            // is moved to 06:00-07:30 (90 minutes).
            SetConfig(composition, "WfCalculateOvertimeBeforeShift", "true");
            Sql(composition, $"UPDATE TimeAttendance SET AcTimeIn = NULL");
            Sql(composition, $"UPDATE WF_OverTimeRequest SET TimeFrom = '06:00:00', TimeTo = '07:30:00', MinutesCount = 90");
            // With the seeded shift type, the 90 minutes before the shift are counted even without
            // a clock-in.
            Assert.Equal(90, Use(composition, s => s.PrepareOverTimeFinal(request).Result).OverTimeRequestFinalSignature.ActualMinutes);
            // a flexible shift starts at the clock-in, so without one it has no end to count overtime from
            Sql(composition, $"UPDATE ShiftsType SET ShiftTimeTypeCode = 2");
            // For the flexible shift the figure drops to 0, yet the save below is still accepted
            // and passes to LastSigner.
            Assert.Equal(0, Use(composition, s => s.PrepareOverTimeFinal(request).Result).OverTimeRequestFinalSignature.ActualMinutes);
            Assert.Equal(LastSigner, Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, first, FirstSigner, 90, null))));
        }

        [Fact]
        public void SaveIsRefusedOutOfTurnAndOnceDone()
        {
            var (composition, request, first, last) = Sample(nameof(SaveIsRefusedOutOfTurnAndOnceDone));
            // Runs one save expected to fail and returns its exception message.
            string Refusal(long signature, int user) => Assert.Throws<CustomException>(() => Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, signature, user, 120, null)))).Message;
            // The last step cannot be signed before the first.
            Assert.Equal(WorkflowCommonRes.SignatureNotPendingYourTurn, Refusal(last, LastSigner));
            // LastSigner cannot sign a step that belongs to FirstSigner.
            Assert.Equal(WorkflowCommonRes.SignatureNotPendingInThisUser, Refusal(first, LastSigner));
            Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, first, FirstSigner, 120, null)));
            // A step already signed cannot be signed again.
            Assert.Equal(WorkflowCommonRes.SignatureActionTaken, Refusal(first, FirstSigner));
        }

        [Fact]
        public void EmptyPageIsReportedAsNotExisting()
        {
            var (composition, _, _, _) = Sample(nameof(EmptyPageIsReportedAsNotExisting));
            // LastSigner has nothing pending until the first step is signed, so the empty page
            // throws instead of returning nothing.
            var error = Assert.Throws<NotExistException>(() => Use(composition, s => s.GetOverTimeRequestFinalSignaturesByUser(new RequestSearchDto { UserId = LastSigner })));
            Assert.Equal(ValidationMessageRes.MsgRequestNotExist, error.Message);
        }

        [Fact]
        public void AfterTrackUserTypeWithNoEmployeeStopsTheLastApprovalUnlessSkipped()
        {
            var (composition, request, first, last) = Sample(nameof(AfterTrackUserTypeWithNoEmployeeStopsTheLastApprovalUnlessSkipped));
            Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, first, FirstSigner, 120, null)));
            // The track's user type names the request's employee, who has no employee record.
            Sql(composition, $"PRAGMA foreign_keys = OFF; UPDATE WF_OverTimeRequest SET EmployeeId = 999");
            var error = Assert.Throws<CustomException>(() => Use(composition, s => s.SaveOverTimeFinalSignature(Decision(request, last, LastSigner, 120, null))));
            Assert.Equal(WorkflowCommonRes.MsgCantSaveSignatureBecauseSendEmailAfterTrackToUserTypeNotExist, error.Message);

            // Once the track skips the after-track email, the missing employee no longer blocks
            // the last approval.
            Sql(composition, $"UPDATE WF_Track SET SkippSendEmailAfterTrack = 1");
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                var service = NewService(composition, unitOfWork);
                // This service instance is given mail data with sending off before the save.
                service.SendMailData = HeaderData.SendMailData(false, false);
                Assert.Equal(0, service.SaveOverTimeFinalSignature(Decision(request, last, LastSigner, 120, null)));
            }
        }

        /// <summary>
        /// The unit of work with the employee repository's salary lines given: one basic salary.
        /// </summary>
        private static IUnitOfWork SalaryOf(IUnitOfWork unitOfWork, double basicSalary)
        {
            // An employee repository proxy forwards every call to the real repository except
            // GetEmployeeSalaryDetails. That call returns one basic-salary line instead.
            var employees = DispatchProxy.Create<IEmployeeRepo<Employee>, Forward>();
            ((Forward)(object)employees).Set(unitOfWork.EmployeeRepo, "GetEmployeeSalaryDetails", new List<SalaryItem> { new SalaryItem { BandCode = (byte)HRDisclosureCode.BasicSalary, Amount = basicSalary } });
            // The unit-of-work proxy answers the EmployeeRepo getter (method name
            // "get_EmployeeRepo") with the proxy above and forwards everything else.
            var unit = DispatchProxy.Create<IUnitOfWork, Forward>();
            ((Forward)(object)unit).Set(unitOfWork, "get_EmployeeRepo", employees);
            return unit;
        }

        /// <summary>
        /// Forwards every call to the target but one, whose result is given.
        /// </summary>
        public class Forward : DispatchProxy
        {
            /// <summary>
            /// These fields must be filled by Set before any call. Until then the target is null
            /// and a forwarded call fails.
            /// </summary>
            private object _target, _result;
            private string _method;

            public void Set(object target, string method, object result)
            {
                (_target, _method, _result) = (target, method, result);
            }

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // The method is matched by name alone, so every overload of that name gets the
                // fixed result and its arguments are ignored. Exceptions from the target come back
                // wrapped by MethodInfo.Invoke in a TargetInvocationException.
                return targetMethod.Name == _method ? _result : targetMethod.Invoke(_target, args);
            }
        }
    }
}
