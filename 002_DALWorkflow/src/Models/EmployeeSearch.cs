using System.Collections.Generic;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// The units and locations that replacement and guarantor candidates are searched in.
    /// </summary>
    public class EmployeeSearch
    {
        public int? EmpCode { get; set; }

        public List<string> SectionCode { get; set; }

        public List<string> DepartmentCode { get; set; }

        public List<string> DivisionCode { get; set; }

        public byte? LocationCode { get; set; }

        public List<byte> LocationCodeList { get; set; }
    }
}
