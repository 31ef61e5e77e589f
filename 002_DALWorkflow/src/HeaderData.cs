/*
 * Builds the SendMailData and LogData objects from plain arguments and converts workflow request
 * types into system menu codes. SendMailData and CreateLogData are static factories that copy
 * their arguments into a new instance on each call; CreateLogData defaults the Windows user name
 * to null and auditing to enabled. GetSystemMenuCode maps each listed RequestTipeId value to a
 * fixed code and returns 0 for anything else. Nothing is stored between calls, so the members can
 * be used in any order.
 */
using SharedKernel.Common.Infrastructure;

namespace DAL.Workflow
{
    public class HeaderData
    {

        /// <summary>
        /// The method shares its return type's name, so callers write HeaderData.SendMailData(true,
        /// false) to get an instance with IsSendMail true and IsGeneralPassword false.
        /// </summary>
        public static SendMailData SendMailData(bool IsSendMail,bool IsGeneralPassword)
        {
            return new SendMailData { IsSendMail = IsSendMail, IsGeneralPassword = IsGeneralPassword };
        }
        
         /// <summary>
         /// Only the first three arguments are required. For example, CreateLogData(ip, 5, 114)
         /// yields a LogData with UserNameWin null and IsAuditingDataEnabled true.
         /// </summary>
         public static LogData CreateLogData(string iPAddress, int userCode,int menuCode, string userNameWin = null, bool IsAuditingDataEnabled = true)
        {
            return new LogData
            {
                IPAddress = iPAddress,
                UserCode = userCode,
                MenuCode = menuCode,
                UserNameWin = userNameWin ,
                IsAuditingDataEnabled = IsAuditingDataEnabled,
                
            };
        }



        /// <summary>
        /// Expression-bodied, so each read returns the same literal and there is no setter to
        /// change it.
        /// </summary>
        public static string MobileUserName => "MobileApp";

        /// <summary>
        /// The parameter doubles as the result variable: each matching case overwrites it with the
        /// menu code, and the default sets it to 0. An unlisted input is therefore never passed
        /// through. For example, (int)RequestTipeId.VacationRequest returns 240, and a value with
        /// no case returns 0.
        /// </summary>
        public static int GetSystemMenuCode(int requestTypeId)
		{
			// Case labels must be distinct constants, so two RequestTipeId members with the same
			// underlying value cannot both be listed. A request type without a case here maps to
			// 0.
			switch (requestTypeId)
			{
				case (int)RequestTipeId.TimeAttendance: requestTypeId = 114; break;
				case (int)RequestTipeId.RemoteDevice: requestTypeId = 145; break;
				case (int)RequestTipeId.PersonalNotifications: requestTypeId = 147; break;
				case (int)RequestTipeId.Bounce: requestTypeId = 198; break;
				case (int)RequestTipeId.UserVoucher: requestTypeId = 227; break;
				case (int)RequestTipeId.MonthlyAllowance: requestTypeId = 331; break;
				case (int)RequestTipeId.Deduction: requestTypeId = 336; break;
				case (int)RequestTipeId.GradeAllowance: requestTypeId = 338; break;
				case (int)RequestTipeId.VacationRequest: requestTypeId = 240; break;
				case (int)RequestTipeId.EmployeeMission: requestTypeId = 393; break;
				case (int)RequestTipeId.Overtime: requestTypeId = 400; break;
				case (int)RequestTipeId.EmployeePermission: requestTypeId = 397 ; break;
                case (int)RequestTipeId.Loan: requestTypeId = 493; break;
                case (int)RequestTipeId.Penalty: requestTypeId = 507; break;
                case (int)RequestTipeId.SalaryEffects: requestTypeId = 509; break;
                case (int)RequestTipeId.CostAllocation: requestTypeId = 511; break;
                case (int)RequestTipeId.AttendanceOverWrite: requestTypeId = 518; break;
                case (int)RequestTipeId.AttendanceByDevice: requestTypeId = 520; break;
                case (int)RequestTipeId.PenaltyAcknowledgment: requestTypeId = 523; break;
                case (int)RequestTipeId.CreateIndividualRenewalCard: requestTypeId = 525; break;
                case (int)RequestTipeId.CreateGroupRenewalCard: requestTypeId = 527; break;
                case (int)RequestTipeId.EmployeeEditAccount: requestTypeId = 540; break;
                case (int)RequestTipeId.ClosingPayroll: requestTypeId = 556; break;
                case (int)RequestTipeId.ClosingTimeAttendance: requestTypeId = 571; break;
                case (int)RequestTipeId.EmployeeFilesNew: requestTypeId = 641; break;
                case (int)RequestTipeId.ResignationSettlement: requestTypeId = 1008; break;
                case (int)RequestTipeId.ClearanceForm: requestTypeId = 1010; break;
                case (int)RequestTipeId.ContractualExceptions: requestTypeId = 1012; break;
                case (int)RequestTipeId.Appointment: requestTypeId = 1014; break;
                case (int)RequestTipeId.NewEmployeeRequests: requestTypeId = 1016; break;
                case (int)RequestTipeId.PoolsRequestes: requestTypeId = 1018; break;
                case (int)RequestTipeId.TransferSalaryRequest: requestTypeId = 1022; break;
                case (int)RequestTipeId.InsuranceCoverage: requestTypeId = 1030; break;
                // No listed case returns 0, so a result of 0 always means the input had no case.
                default: requestTypeId = 0; break;
            }

			return requestTypeId;
		}
	}

}
