using System.Resources;

namespace Models.Workflow.AttendanceRequests.Resource
{
    /// <summary>
    /// Messages of the permission requests. The texts are in PermissionRequestRes.resx.
    /// </summary>
    public static class PermissionRequestRes
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager(typeof(PermissionRequestRes));

        public static string CantAddRequestForEmpNotHaveFingerPrint => ResourceManager.GetString(nameof(CantAddRequestForEmpNotHaveFingerPrint));
    }
}
