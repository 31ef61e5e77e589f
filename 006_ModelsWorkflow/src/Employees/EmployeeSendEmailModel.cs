using System.Collections.Generic;

namespace Models.Workflow.Employees
{
    /// <summary>
    /// Whom to notify of one employee's saved request.
    /// </summary>
    public class EmployeeSendEmailModel
    {
        public int EmployeeCode { get; set; }

        public List<EmployeeDto> ToMailingList { get; set; }

        public long RequestId { get; set; }

        public int TrackCode { get; set; }

        public List<int> UserIdz { get; set; }
    }
}
