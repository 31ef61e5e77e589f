/*
 * Tests the master request email service against the example employees and requests. Each test
 * seeds a composition, optionally adds rows of its own, and sends through SendMasterRequestEmail
 * to employee 103. It then checks the rendered subject, body and message template, and the
 * messages written to MailSender.PickupDirectory. The tests cover template choice by request type,
 * flow number, the requester's level and an after-track code. They also cover a child request
 * using its parent's detail, and the deleted-request email with and without sending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using BLL.Workflow._IAppServices;
using BLL.Workflow.AppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Example;
using Models.Workflow;
using Xunit;

namespace Workflow.Tests
{
    public class MasterRequestsAppServiceTests
    {
        /// <summary>
        /// The extra seeding in more runs after the example data and before the unit of work is
        /// opened, so its rows are already saved when the service reads. The unit of work is
        /// returned so the test can dispose it, because the service keeps using it.
        /// </summary>
        private static (IMasterRequestsAppService, List<EmployeeDto>, UnitOfWork) WithRequests(string name, Action<Composition> more = null)
        {
            var composition = TestComposition.New(name);
            EmployeesExample.AddEmployees(composition);
            RequestEmailsExample.AddRequests(composition);
            more?.Invoke(composition);
            var unitOfWork = composition.NewUnitOfWork();
            // The single receiver is employee 103, loaded through the same unit of work and mapped
            // to its DTO.
            var receivers = new List<EmployeeDto> { composition.Mapper.Map<EmployeeDto>(unitOfWork.EmployeeRepo.GetById(103)) };
            return (new MasterRequestsAppService(unitOfWork, composition.Mapper), receivers, unitOfWork);
        }

        private static EmailTemplateDto Send(IMasterRequestsAppService service, List<EmployeeDto> receivers, int code, MasterRequestTypes type, byte flow, int? afterTrack = null)
        {
            // Only the request code and type are filled in the DTO; the service loads the rest of
            // the request itself. The third argument is passed as null and afterTrack defaults to
            // none.
            return service.SendMasterRequestEmail(new WfMasterRequestDto { MasterRequestCode = code, RequestTypeCode = (int)type }, flow, null, receivers, afterTrack);
        }

        [Fact]
        public void ChangeSectionRequestEmail()
        {
            var (service, receivers, unitOfWork) = WithRequests(nameof(ChangeSectionRequestEmail));
            using (unitOfWork)
            {
                var mail = Send(service, receivers, 1, MasterRequestTypes.ChangeSectionDepartRequest, 0);
                Assert.Equal("Change section request Ahmed Ali", mail.Subject);
                Assert.Equal("<p>To Omar Khalid: Ahmed Ali asks on 2024-05-02 to move from Operations / Finance to Support / Human Resources, section Recruitment.</p>", mail.Body);
                // MessageTemplate is checked apart from the HTML body, as its own rendered text.
                Assert.Equal("أحمد علي يطلب الانتقال إلى الموارد البشرية", mail.MessageTemplate);
                // Single asserts that exactly one message file landed for the one receiver; the
                // headers below come from that file.
                var landed = File.ReadAllText(Directory.GetFiles(MailSender.PickupDirectory).Single());
                Assert.Contains("To: \"Omar Khalid\" <omar@mail.example.com>", landed);
                Assert.Contains("Subject: Change section request Ahmed Ali", landed);
            }
        }

        [Fact]
        public void TemplateByFlowLevelAndAfterTrack()
        {
            var (service, receivers, unitOfWork) = WithRequests(nameof(TemplateByFlowLevelAndAfterTrack), composition =>
            {
                using (var context = composition.NewContext())
                {
                    // Ahmed is of level 1, Sara of level 2: only Ahmed's requests take this one
                    context.EmailTemplates.Add(new EmailTemplate { EmailTemplateCode = (int)EmailTemplateCodes.ChangeSectionDepartmentRequestDelegatedFlow, LevelCode = 1, Subject = "Delegated, level 1", Body = "@Model.SignatoryNameAr" });
                    context.SaveChanges();
                }
            });
            using (unitOfWork)
            {
                // Flow 2 picks the manager template, which renders the requester's Arabic name
                // into the subject.
                Assert.Equal("Change section request for the manager أحمد علي", Send(service, receivers, 1, MasterRequestTypes.ChangeSectionDepartRequest, 2).Subject);
                // Flow 3 for the level 1 requester picks the template added above.
                Assert.Equal("Delegated, level 1", Send(service, receivers, 1, MasterRequestTypes.ChangeSectionDepartRequest, 3).Subject);
                // Request 2's requester is of level 2, so flow 3 falls back to the default
                // delegate template rather than the level 1 one.
                Assert.Equal("Reimbursement request for the delegate", Send(service, receivers, 2, MasterRequestTypes.ReimbursementRequest, 3).Subject);
                Assert.Equal("Reimbursement request Sara Hasan", Send(service, receivers, 2, MasterRequestTypes.ReimbursementRequest, 7).Subject);
                // An after-track template code takes the place of the flow-based choice, whatever
                // the flow passed.
                var afterTrack = Send(service, receivers, 1, MasterRequestTypes.ChangeSectionDepartRequest, 3, RequestEmailsExample.AfterTrackTemplateCode);
                Assert.Equal(("Request completed", "<p>Ahmed Ali, your request is completed.</p>"), (afterTrack.Subject, afterTrack.Body));
                // Each of the five sends above wrote one message file.
                Assert.Equal(5, Directory.GetFiles(MailSender.PickupDirectory).Length);
            }
        }

        [Fact]
        public void ManpowerBudgetAndFingerAreaRequestEmails()
        {
            var (service, receivers, unitOfWork) = WithRequests(nameof(ManpowerBudgetAndFingerAreaRequestEmails), composition =>
            {
                using (var context = composition.NewContext())
                {
                    // Request type rows and templates for these two types are seeded together with
                    // the requests that use them.
                    context.WfRequestTypes.AddRange(new WfRequestType { RequestTypeId = (int)MasterRequestTypes.ManpowerBudgetRequest }, new WfRequestType { RequestTypeId = (int)MasterRequestTypes.FingerAreaEmployeeRequest });
                    context.EmailTemplates.AddRange(
                        new EmailTemplate { EmailTemplateCode = (int)EmailTemplateCodes.ManpowerBudgetRequestDefaultFlow, Subject = "Budget", Body = "@Model.SectionName @Model.Period/@Model.PYear by @Model.SignatoryName, @Model.SignatureLink" },
                        new EmailTemplate { EmailTemplateCode = (int)EmailTemplateCodes.FingerAreaEmployeeRequestManagerFlow, Subject = "Area", Body = "@Model.FingerAreaCode @Model.FingerAreaCheckPointLogCode @Model.UnitCode @Model.ProjectCode to @Model.ReceiverUserNameAr" });
                    // Request 4 carries a manpower budget detail and request 5 a finger area
                    // detail; the templates read their fields through @Model.
                    context.WfMasterRequests.AddRange(
                        new WfMasterRequest { MasterRequestCode = 4, RequestTypeCode = (int)MasterRequestTypes.ManpowerBudgetRequest, CreatedBy = 3, RequestDate = new DateTime(2024, 8, 1), WF_ManpowerBudgetRequestNavigations = new ManpowerBudgetRequest { SectionCode = "PAY", Period = 3, PYear = 2025, CategoryContract = "A", ContractTimeType = "Full" } },
                        new WfMasterRequest { MasterRequestCode = 5, RequestTypeCode = (int)MasterRequestTypes.FingerAreaEmployeeRequest, CreatedBy = 1, FingerAreaEmployeeRequestNavigations = new FingerAreaEmployeeRequest { EmployeeCode = 101, FingerAreaCode = 7, FingerAreaCheckPointLogCode = 70, UnitCode = 2, ProjectCode = 12 } });
                    context.SaveChanges();
                }
            });
            using (unitOfWork)
            {
                // The section code "PAY" renders as its name. Period 3 renders as "03" before the
                // year. The signature link carries the request type id, request id 4 and signature
                // id 0.
                Assert.Equal("Payroll 03/2025 by Omar Khalid, Signature?requestTypeId=42&requestId=4&signatureId=0", Send(service, receivers, 4, MasterRequestTypes.ManpowerBudgetRequest, 0).Body);
                // The finger area detail's codes 7, 70, 2 and 12 are copied through unchanged,
                // followed by the receiver's Arabic user name.
                Assert.Equal("7 70 2 12 to عمر خالد", Send(service, receivers, 5, MasterRequestTypes.FingerAreaEmployeeRequest, 2).Body);
            }
        }

        [Fact]
        public void ChildRequestSubjectAppendAndDeletedRequest()
        {
            var (service, receivers, unitOfWork) = WithRequests(nameof(ChildRequestSubjectAppendAndDeletedRequest), composition =>
            {
                using (var context = composition.NewContext())
                {
                    // Request 3 has no detail row, only a parent (request 1), its own creator 2
                    // and its own date.
                    context.WfMasterRequests.Add(new WfMasterRequest { MasterRequestCode = 3, RequestTypeCode = (int)MasterRequestTypes.ChangeSectionDepartRequest, MainType = 1, ParentRequest = 1, CreatedBy = 2, RequestDate = new DateTime(2024, 7, 1) });
                    context.SaveChanges();
                }
            });
            using (unitOfWork)
            {
                // the child has no detail of its own: its parent's is used, with its own creator and date
                var child = Send(service, receivers, 3, MasterRequestTypes.ChangeSectionDepartRequest, 0);
                Assert.Equal("<p>To Omar Khalid: Sara Hasan asks on 2024-07-01 to move from Operations / Finance to Support / Human Resources, section Recruitment.</p>", child.Body);
                Assert.Equal("Change section request Sara Hasan", child.Subject);
                // At flow 2 the child's subject uses its own creator's Arabic name, not the
                // parent's.
                Assert.Equal("Change section request for the manager سارة حسن", Send(service, receivers, 3, MasterRequestTypes.ChangeSectionDepartRequest, 2).Subject);

                // The deleted-request email is built from these names and the date, without
                // loading any request.
                var deleted = new DataToSendToForDeletedRequest { RequestTypeName = "طلب تعويض", RequestTypeNameEn = "Reimbursement request", RequestDate = new DateTime(2024, 6, 9) };
                service.DeletdequestSendEmail(deleted, receivers, 2, false);
                // Only the two child sends above left files, so passing false made the
                // deleted-request call write nothing.
                Assert.Equal(2, Directory.GetFiles(MailSender.PickupDirectory).Length);
                // With true, the call writes one message that carries the in-memory attachment.
                service.DeletdequestSendEmail(deleted, receivers, 2, true, new List<Attachment> { new Attachment(new MemoryStream(Encoding.UTF8.GetBytes("receipt")), "receipt.txt") });
                // Ordering by creation time picks the file this last call wrote.
                var landed = new DirectoryInfo(MailSender.PickupDirectory).GetFiles().OrderBy(p => p.CreationTimeUtc).Last();
                var text = File.ReadAllText(landed.FullName);
                Assert.Contains("Subject: Request deleted: Reimbursement request", text);
                Assert.Contains("receipt.txt", text);
            }
        }
    }
}
