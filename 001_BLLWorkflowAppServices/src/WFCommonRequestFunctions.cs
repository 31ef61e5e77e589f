using AutoMapper;
using DAL.Workflow;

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
    }
}
