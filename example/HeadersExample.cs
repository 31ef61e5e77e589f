/*
 * Prints HeaderData's menu code for four request types and for 0. It then builds audit log data
 * and mail data and prints every field back.
 */
using System;
using DAL.Workflow;
using SharedKernel.Common.Infrastructure;

namespace Example
{
    /// <summary>
    /// J1: menu codes of request types and the audit data of a logged action.
    /// </summary>
    public static class HeadersExample
    {
        public static void Run()
        {
            Console.WriteLine("== J1 audit and mail headers");
            foreach (var requestType in new[] { (int)RequestTipeId.VacationRequest, (int)RequestTipeId.Overtime, (int)RequestTipeId.Loan, (int)RequestTipeId.InsuranceCoverage, 0 })
                Console.WriteLine($"menu code of request type {requestType}: {HeaderData.GetSystemMenuCode(requestType)}");
            // The log's menu code comes from the same lookup the loop uses, here for the overtime
            // request type.
            var log = HeaderData.CreateLogData("127.0.0.1", 7, HeaderData.GetSystemMenuCode((int)RequestTipeId.Overtime), "hr\\clerk", false);
            Console.WriteLine($"log data: IPAddress={log.IPAddress} UserCode={log.UserCode} MenuCode={log.MenuCode} UserNameWin={log.UserNameWin} IsAuditingDataEnabled={log.IsAuditingDataEnabled}");
            // The same true, false pair is what the overtime example gives its service as
            // SendMailData.
            var mail = HeaderData.SendMailData(true, false);
            Console.WriteLine($"send mail data: IsSendMail={mail.IsSendMail} IsGeneralPassword={mail.IsGeneralPassword}");
        }
    }
}
