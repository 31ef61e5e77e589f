using System;
using BLL.Workflow._IAppServices;
using DAL.Workflow;

namespace BLL.Workflow.AppServices
{
    public class WFCommonAppService : IWFCommonAppService
    {
        private readonly IUnitOfWork _unitOfWork;

        public WFCommonAppService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Whether the employee is of the gender type: 1 male (Sex true), otherwise female (Sex
        /// false). An employee with no sex recorded fits neither.
        /// </summary>
        public bool CheckEmployeeGenderType(int genderTypeCode, int employeeId)
        {
            bool? sex = _unitOfWork.EmployeeRepo.GetEmployeeGender(employeeId);
            return sex.HasValue && sex.Value == (genderTypeCode == 1);
        }

        /// <summary>
        /// The whole months from one date to the other. Example: 15 January to 14 April gives 2,
        /// to 15 April gives 3.
        /// </summary>
        public double GetMonthsBetween(DateTime from, DateTime to)
        {
            int months = (to.Year - from.Year) * 12 + to.Month - from.Month;
            return to.Day < from.Day ? months - 1 : months;
        }
    }
}
