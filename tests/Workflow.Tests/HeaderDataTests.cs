/*
 * Checks HeaderData's static helpers: request types map to system menu codes, with 0 mapping to 0.
 * CreateLogData and SendMailData copy their arguments into the objects they return.
 */
using DAL.Workflow;
using SharedKernel.Common.Infrastructure;
using Xunit;

namespace Workflow.Tests
{
    public class HeaderDataTests
    {
        [Fact]
        public void MenuCodesAndLogData()
        {
            Assert.Equal(240, HeaderData.GetSystemMenuCode((int)RequestTipeId.VacationRequest));
            Assert.Equal(1030, HeaderData.GetSystemMenuCode((int)RequestTipeId.InsuranceCoverage));
            Assert.Equal(0, HeaderData.GetSystemMenuCode(0));
            var log = HeaderData.CreateLogData("127.0.0.1", 5, 400, null, false);
            Assert.Equal(("127.0.0.1", 5, 400, false), (log.IPAddress, log.UserCode, log.MenuCode, log.IsAuditingDataEnabled));
            var mail = HeaderData.SendMailData(true, false);
            Assert.True(mail.IsSendMail && !mail.IsGeneralPassword);
        }
    }
}
