using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DAL.Workflow;
using Models.Workflow;

namespace BLL.Workflow.AppServices
{
    /// <summary>
    /// What the request services share: the unit of work, the mapper, the audit and mail headers,
    /// and the sending of request e-mails and notifications.
    /// </summary>
    public partial class WFCommonRequestFunctions : ILogData, ISendMailData
    {
        protected IUnitOfWork _unitOfWork;
        protected IMapper _mapper;

        public WFCommonRequestFunctions(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public LogData LogData { get; set; }

        public SendMailData SendMailData { get; set; }

        /// <summary>
        /// The employee whose code GetEmployeeType gave for the user type; null when it gave none.
        /// </summary>
        protected EmployeeDto GetEmployeeByUserType(int? employeeCode, int userType, int userId = 0)
        {
            return employeeCode == null ? null : _mapper.Map<EmployeeDto>(_unitOfWork.EmployeeRepo.GetById(employeeCode.Value));
        }

        /// <summary>
        /// The name, in the current language, of the employee who uses the account.
        /// </summary>
        protected string GetEmployeeNameByUserId(int userId)
        {
            var employee = _unitOfWork.EmployeeRepo.GetEmployeeTargetByUser(userId).EmployeeCodeNavigation;
            return ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? employee.ArabicName : employee.Name;
        }

        /// <summary>
        /// The receivers' names for a template, comma separated, in Arabic and in English.
        /// </summary>
        protected void GetReceiverUser(List<EmployeeDto> lstMailAddresses, out string strMailArabicList, out string strMailEnglishList)
        {
            strMailArabicList = string.Join(", ", lstMailAddresses.Select(p => p.Arabic_Name));
            strMailEnglishList = string.Join(", ", lstMailAddresses.Select(p => p.English_Name));
        }

        /// <summary>
        /// The link to the signature page of a request, relative to the workflow site.
        /// </summary>
        protected string GetSignatureLink(WfRequestTypeDto requestType, double requestId, int signatureId = 0)
        {
            return $"Signature?requestTypeId={requestType.RequestTypeId}&requestId={requestId}&signatureId={signatureId}";
        }
    }
}
