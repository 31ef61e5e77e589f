/*
 * Serves overtime request messages and depend-on names as static properties, each read at call
 * time from one shared ResourceManager under its property name.
 */
using System.Resources;

namespace Models.Workflow.AdministrativeRequests.Resource
{
    /// <summary>
    /// Messages and look-up names of the overtime requests. The texts are in OverTimeRequestRes.resx.
    /// </summary>
    public static class OverTimeRequestRes
    {
        /// <summary>
        /// Built from the type, it uses the type's full name and assembly to find the embedded
        /// .resx; one instance serves every property.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager(typeof(OverTimeRequestRes));

        /// <summary>
        /// nameof ties each key to its property name, matched case-sensitively, so renaming one
        /// needs the other renamed; a missing key gives null.
        /// </summary>
        public static string MsgEmpDontHaveVacationByTime => ResourceManager.GetString(nameof(MsgEmpDontHaveVacationByTime));

        public static string MsgEmpDontHavePermissionsRequest => ResourceManager.GetString(nameof(MsgEmpDontHavePermissionsRequest));

        public static string MsgOvertimeFinalFromTimeAttandanceNotVaild => ResourceManager.GetString(nameof(MsgOvertimeFinalFromTimeAttandanceNotVaild));

        public static string MsgActualMinuteValidation => ResourceManager.GetString(nameof(MsgActualMinuteValidation));

        public static string OverTimeRequired => ResourceManager.GetString(nameof(OverTimeRequired));

        public static string OvertimeHoursShouldBeMoreThanOrEqualOverTimeShiftHours => ResourceManager.GetString(nameof(OvertimeHoursShouldBeMoreThanOrEqualOverTimeShiftHours));

        public static string DependOnNothing => ResourceManager.GetString(nameof(DependOnNothing));

        public static string DependOnVacation => ResourceManager.GetString(nameof(DependOnVacation));

        public static string DependOnPermission => ResourceManager.GetString(nameof(DependOnPermission));
    }
}
