/*
 * Public fields naming who acted, from which IP address and menu, with descriptions and remarks in
 * two forms, plus a switch for data auditing.
 */
namespace SharedKernel.Global.Log
{
    public class LogData
    {
        public string IPAddress;

        public int UserCode;

        public int MenuCode;

        public string UserNameWin;

        public string UserDescription;

        public string UserDescriptionAr;

        public string MenuDescription;

        public string MenuDescriptionAr;

        public string Remarks;

        public string RemarksAr;

        public bool IsAuditingDataEnabled;
    }
}
