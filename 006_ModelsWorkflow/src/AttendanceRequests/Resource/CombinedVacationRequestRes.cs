/*
 * Serves the combined vacation request messages as static properties; each getter asks one shared
 * ResourceManager for the string whose key is the property's own name, in the current UI culture,
 * on every access.
 */
using System.Resources;

namespace Models.Workflow.AttendanceRequests.Resource
{
    /// <summary>
    /// Messages of the combined vacation requests. The texts are in CombinedVacationRequestRes.resx.
    /// </summary>
    public static class CombinedVacationRequestRes
    {
        /// <summary>
        /// Created once from the type, it looks for the resource under the type's full name in the
        /// type's assembly, so moving the class to another namespace or assembly makes every lookup
        /// fail unless the .resx moves with it.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager(typeof(CombinedVacationRequestRes));

        /// <summary>
        /// Keys are matched case-sensitively and must carry the property name character for
        /// character, spelling included; a key absent from every culture's file yields null, not an
        /// error.
        /// </summary>
        public static string EmployeeCodeLabel => ResourceManager.GetString(nameof(EmployeeCodeLabel));

        /// <summary>
        /// Results are not cached here, so a culture change between calls returns text in the new
        /// culture.
        /// </summary>
        public static string MsgCantOverlappingVacation => ResourceManager.GetString(nameof(MsgCantOverlappingVacation));

        public static string MsgEmployeeHaveOverlappedRequests => ResourceManager.GetString(nameof(MsgEmployeeHaveOverlappedRequests));

        public static string MsgEmployeeHaveOverlappedLeaveTransaction => ResourceManager.GetString(nameof(MsgEmployeeHaveOverlappedLeaveTransaction));

        public static string MsgCanNotAddMultyVacationTypeWithDifferentMonths => ResourceManager.GetString(nameof(MsgCanNotAddMultyVacationTypeWithDifferentMonths));

        public static string ReplacementHaveRequest => ResourceManager.GetString(nameof(ReplacementHaveRequest));

        public static string ReplacementHaveVacation => ResourceManager.GetString(nameof(ReplacementHaveVacation));

        public static string ReplacementEmployeeRequired => ResourceManager.GetString(nameof(ReplacementEmployeeRequired));

        public static string MsgCantAddMoreThanOneVacationhaveCompensationDate => ResourceManager.GetString(nameof(MsgCantAddMoreThanOneVacationhaveCompensationDate));

        public static string MsgMissionPlaceRequiredWithVacationTypeMission => ResourceManager.GetString(nameof(MsgMissionPlaceRequiredWithVacationTypeMission));

        public static string MsgMissionPlaceRequiredWithVacationTime => ResourceManager.GetString(nameof(MsgMissionPlaceRequiredWithVacationTime));

        public static string MsgVacationCountMoreMaxDaysPerYear => ResourceManager.GetString(nameof(MsgVacationCountMoreMaxDaysPerYear));

        public static string MsgHiringFromMonthsNotValid => ResourceManager.GetString(nameof(MsgHiringFromMonthsNotValid));

        public static string MsgVacationForGenderType => ResourceManager.GetString(nameof(MsgVacationForGenderType));

        public static string MsgRepeatVacationTypeNotValid => ResourceManager.GetString(nameof(MsgRepeatVacationTypeNotValid));

        public static string MsgMaximumNumberOfDaysNotValid => ResourceManager.GetString(nameof(MsgMaximumNumberOfDaysNotValid));

        public static string MsgVacationDateShouldBeBeforDays => ResourceManager.GetString(nameof(MsgVacationDateShouldBeBeforDays));

        public static string MsgEmpHaveFingerprintOnDate => ResourceManager.GetString(nameof(MsgEmpHaveFingerprintOnDate));

        public static string MsgMaxDaysPerMonthNotValid => ResourceManager.GetString(nameof(MsgMaxDaysPerMonthNotValid));

        /// <summary>
        /// Adding a message means adding both a property here and an entry with the same name to
        /// the .resx.
        /// </summary>
        public static string MsgVacationDaysMoreThanBalance => ResourceManager.GetString(nameof(MsgVacationDaysMoreThanBalance));
    }
}
