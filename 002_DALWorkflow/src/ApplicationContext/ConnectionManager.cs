using System.Collections.Generic;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// Connection strings of the branch and payroll databases, set from the settings file by
    /// whoever composes the program.
    /// </summary>
    public static class ConnectionManager
    {
        public static string BranchConnectionString { get; set; }

        public static string PayrollConnectionString { get; set; }

        /// <summary>
        /// The databases of the other branches by branch id.
        /// </summary>
        public static Dictionary<int, string> BranchConnectionStrings { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// A branch with no connection string of its own is served by the branch database.
        /// </summary>
        public static string GetConnectionStringByBranch(int branchId)
        {
            return BranchConnectionStrings.TryGetValue(branchId, out string connection) ? connection : BranchConnectionString;
        }
    }
}
