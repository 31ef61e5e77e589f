using System.Collections.Generic;
using Models.Workflow.AdministrativeRequests.Resource;
using WorkFlow.Enums;

namespace Models.Workflow.BasicData
{
    /// <summary>
    /// A code and its name in a fixed look-up list.
    /// </summary>
    public class LookupDto
    {
        public int LookupCode { get; set; }

        public string LookupName { get; set; }
    }

    /// <summary>
    /// Fixed look-up lists with their names from the resources.
    /// </summary>
    public static class LookupResources
    {
        /// <summary>
        /// What an overtime request depends on: nothing (0), a leave by time (1) or a permission (2),
        /// as OverTimeRequesDependOnEnum codes them.
        /// </summary>
        public static List<LookupDto> GetOvertimeDependOnType()
        {
            return new List<LookupDto>
            {
                new LookupDto { LookupCode = 0, LookupName = OverTimeRequestRes.DependOnNothing },
                new LookupDto { LookupCode = (int)OverTimeRequesDependOnEnum.Vacation, LookupName = OverTimeRequestRes.DependOnVacation },
                new LookupDto { LookupCode = (int)OverTimeRequesDependOnEnum.Permission, LookupName = OverTimeRequestRes.DependOnPermission }
            };
        }
    }
}
