using System;

namespace BLL.Workflow._IAppServices
{
    /// <summary>
    /// Employee checks that several request services share.
    /// </summary>
    public interface IWFCommonAppService
    {
        bool CheckEmployeeGenderType(int genderTypeCode, int employeeId);

        double GetMonthsBetween(DateTime from, DateTime to);
    }
}
