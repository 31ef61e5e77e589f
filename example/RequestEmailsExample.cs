/*
 * Seeds request types, e-mail templates and two master requests in one context and saves them. It
 * then drives MasterRequestsAppService over a separate unit of work. For each request it asks the
 * service to send the e-mail under two flow values, and prints the subject, body and optional
 * message of the result. It then sends a deleted-request e-mail to the same receivers. Finally, it
 * lists every file in the mail pickup directory by creation time, together with its Subject line.
 * The receivers, employees 103 and 102, must already exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BLL.Workflow._IAppServices;
using BLL.Workflow.AppServices;
using BLL.Workflow.Helper;
using DAL.Workflow.Entities;
using Models.Workflow;

namespace Example
{
    /// <summary>
    /// J19: the e-mails of master requests, rendered from the templates stored in the database and
    /// sent into the mail pickup folder, and the deleted-request e-mail.
    /// </summary>
    public static class RequestEmailsExample
    {
        /// <summary>
        /// This value is cast to EmailTemplateCodes when the templates are seeded. C# accepts such
        /// a cast whether or not 90 names a member of the enum.
        /// </summary>
        public const int AfterTrackTemplateCode = 90;

        /// <summary>
        /// Over the employees of EmployeesExample: a template per flow, Ahmed's (user 1) request to
        /// move from Operations / Finance to Support / Human Resources, Recruitment section, and
        /// Sara's (user 2) reimbursement request.
        /// </summary>
        public static void AddRequests(Composition composition)
        {
            using (var context = composition.NewContext())
            {
                context.Divisions.Add(new Division { DivisionCode = "SUP", Name = "Support", Arabic_Name = "الدعم" });
                context.WfRequestTypes.AddRange(
                    new WfRequestType { RequestTypeId = (int)MasterRequestTypes.ChangeSectionDepartRequest, Name = "Change section request", Arabic_Name = "طلب تغيير القسم" },
                    new WfRequestType { RequestTypeId = (int)MasterRequestTypes.ReimbursementRequest, Name = "Reimbursement request", Arabic_Name = "طلب تعويض" });
                // Both change-section templates share moveBody, and both reimbursement templates
                // share reimbursementBody. The flows of one request type therefore differ only in
                // subject, message template and subject append code. The @Model names are
                // placeholders filled in when the service renders the template.
                const string moveBody = "<p>To @Model.ReceiverUserNameEn: @Model.SignatoryName asks on @Model.RequestDate to move from @Model.OldDivisionEn / @Model.OldDepartmentEn to @Model.NewDivisionEn / @Model.NewDepartmentEn, section @Model.SectionNameEn.</p>";
                const string reimbursementBody = "<p>To @Model.ReceiverUserNameEn: @Model.EmployeeName (@Model.EmployeeCode, @Model.PositionName, @Model.SectionName) asks on @Model.RequestDate to reimburse member @Model.MemberNumber. Sign at @Model.SignatureLink</p>";
                // Only the default change-section template and the generic deleted-request
                // template carry a message template. For the other four, the "message:" line in
                // Run is skipped.
                context.EmailTemplates.AddRange(
                    Template(EmailTemplateCodes.ChangeSectionDepartmentRequestDefaultFlow, "Change section request", moveBody, "<b>@Model.SignatoryNameAr</b> يطلب الانتقال إلى @Model.NewDepartmentAr", SubjectAppendItems.En_Name),
                    Template(EmailTemplateCodes.ChangeSectionDepartmentRequestManagerFlow, "Change section request for the manager", moveBody, null, SubjectAppendItems.Ar_Name),
                    Template(EmailTemplateCodes.ReimbursementRequestDefaultFlow, "Reimbursement request", reimbursementBody, null, SubjectAppendItems.En_Name),
                    Template(EmailTemplateCodes.ReimbursementRequestDelegatedFlow, "Reimbursement request for the delegate", reimbursementBody, null, null),
                    Template((EmailTemplateCodes)AfterTrackTemplateCode, "Request completed", "<p>@Model.SignatoryName, your request is completed.</p>", null, null),
                    Template(EmailTemplateCodes.RequestDeletedGeneric, "Request deleted:", "<p>The @Model.RequestTypeNameEn of @Model.RequestDate was deleted.</p>", "حذف @Model.RequestTypeName", SubjectAppendItems.En_Name));
                // Request 1 is created by user 1 and request 2 by user 2. Their codes and request
                // types are the ones the loop in Run passes to the service.
                context.WfMasterRequests.AddRange(
                    new WfMasterRequest
                    {
                        MasterRequestCode = 1, RequestTypeCode = (int)MasterRequestTypes.ChangeSectionDepartRequest, CreatedBy = 1, RequestDate = new DateTime(2024, 5, 2),
                        ChangeSectionDepartRequest = new ChangeSectionDepartRequest { OldDivisionCode = "OPS", NewDivisionCode = "SUP", OldDepartmentCode = "FIN", NewDepartmentCode = "HR", SectionCode = "REC" }
                    },
                    new WfMasterRequest
                    {
                        MasterRequestCode = 2, RequestTypeCode = (int)MasterRequestTypes.ReimbursementRequest, CreatedBy = 2, RequestDate = new DateTime(2024, 6, 9),
                        ReimbursementRequest = new ReimbursementRequest { MedicalInstitution = "City Clinic", MemberNumber = "M-5521" }
                    });
                // This save is committed before Run opens its unit of work, so the service reads
                // these rows from the store.
                context.SaveChanges();
            }
        }

        private static EmailTemplate Template(EmailTemplateCodes code, string subject, string body, string message, SubjectAppendItems? append)
        {
            // When append is null, the lifted conversion to byte? gives null, so SubjectAppendCode
            // stays empty for those templates.
            return new EmailTemplate { EmailTemplateCode = (int)code, Subject = subject, Body = body, MessageTemplate = message, SubjectAppendCode = (byte?)append };
        }

        /// <summary>
        /// Runs after EmployeesExample, whose employees it uses.
        /// </summary>
        public static void Run(Composition composition)
        {
            Console.WriteLine("== J19 request e-mails");
            AddRequests(composition);
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                IMasterRequestsAppService service = new MasterRequestsAppService(unitOfWork, composition.Mapper);
                // The receivers are mapped to EmployeeDto in the order 103, then 102. This list is
                // passed unchanged to every send, including the deleted-request e-mail.
                var receivers = new[] { 103, 102 }.Select(p => composition.Mapper.Map<EmployeeDto>(unitOfWork.EmployeeRepo.GetById(p))).ToList();
                // Each request is sent twice: under flow 0 and under one other flow, which is 2
                // for the change-section request and 3 for the reimbursement request. The tuple's
                // first value is the master request code seeded above.
                foreach (var (code, type, flow) in new[] { (1, MasterRequestTypes.ChangeSectionDepartRequest, 0), (1, MasterRequestTypes.ChangeSectionDepartRequest, 2), (2, MasterRequestTypes.ReimbursementRequest, 0), (2, MasterRequestTypes.ReimbursementRequest, 3) })
                {
                    // The DTO carries only the code and the type. Names, dates and sections that
                    // the templates print must come from what the service loads for that code.
                    var mail = service.SendMasterRequestEmail(new WfMasterRequestDto { MasterRequestCode = code, RequestTypeCode = (int)type }, (byte)flow, null, receivers);
                    Console.WriteLine($"request {code}, flow {flow}: subject \"{mail.Subject}\"");
                    Console.WriteLine($"  body: {mail.Body}");
                    if (mail.MessageTemplate != null)
                        Console.WriteLine($"  message: {mail.MessageTemplate}");
                }
                var deleted = new DataToSendToForDeletedRequest { RequestTypeName = "طلب تعويض", RequestTypeNameEn = "Reimbursement request", RequestDate = new DateTime(2024, 6, 9) };
                service.DeletdequestSendEmail(deleted, receivers, 2, true);
                Console.WriteLine("deleted-request e-mail sent to " + string.Join(", ", receivers.Select(p => p.EMail)));
                // Sorting by creation time lists the files in the order they were written. The
                // listing includes any files already in the directory. First throws if a file has
                // no line starting with "Subject:".
                foreach (var file in new DirectoryInfo(MailSender.PickupDirectory).GetFiles().OrderBy(p => p.CreationTimeUtc))
                    Console.WriteLine($"landed: {file.FullName} ({File.ReadLines(file.FullName).First(p => p.StartsWith("Subject:"))})");
            }
        }
    }
}
