/*
 * Holds the fixed text used to read workflow configuration: one SQL template that selects
 * ConfigValue from the ConfigParameter table by ConfigKey, and a set of read-only properties whose
 * strings are the ConfigKey values to place in that template. Each property has only a getter that
 * returns a string literal, so the class keeps no state and every read of a property yields the
 * same text. Most keys equal their property names, but several do not. The returned string, not
 * the C# name, is what has to match the stored rows character for character.
 */
namespace DAL.Workflow
{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited, so members are only reached as
    /// ConfigParametersKeys.Name.
    /// </summary>
    public static class ConfigParametersKeys
    {

        /// <summary>
        /// The {0} is a composite-format placeholder inside single quotes, so the key text becomes
        /// part of the SQL string literal. For example, formatting it with WFDailyWorkingHours
        /// gives SELECT ConfigValue FROM ConfigParameter WHERE ConfigKey='WFDailyWorkingHours'.
        /// Only the ConfigValue column is selected, so the result is one value per row with that
        /// key, or no rows when the key is absent.
        /// </summary>
        public static string QueryGetConfigParameterValueByKey
        {
            get
            { return "SELECT ConfigValue FROM ConfigParameter WHERE ConfigKey='{0}'"; }
        }
        /// <summary>
        /// Every key below is exposed as a get-only property rather than a const field. Its value
        /// is therefore not a compile-time constant and cannot be used as a switch case label, an
        /// attribute argument or a default parameter value.
        /// </summary>
        public static string WFAllowDoMultiSignatureForSameRequest
        {
            get { return "WFAllowDoMultiSignatureForSameRequest"; }
        }
        public static string WFAllUserMustApprove
        {
            get { return "WFAllUserMustApprove"; }
        }
        public static string WFStartPeriodTransaction
        {
            get { return "WFStartPeriodTransaction"; }
        }
        public static string WFNumberOfRequestedPerMonth
        {
            get { return "WFNumberOfRequestedPerMonth"; }
        }
        /// <summary>
        /// This key keeps the lowercase-f prefix Wf, as several others below do. Prefix casing
        /// differs from key to key, so each key has to be copied exactly rather than rebuilt from a
        /// common WF prefix.
        /// </summary>
        public static string WfRequestDateDependentOnFinancialEffectsMonth
        {
            get { return "WfRequestDateDependentOnFinancialEffectsMonth"; }
        }
        public static string WFPermissionMissionNo
        {
            get { return "WFPermissionMissionNo"; }
        }
        public static string WFPermissionAllowedExceedMaximumMonth
        {
            get { return "WFPermissionAllowedExceedMaximumMonth"; }
        }
        public static string WFPermissionCalcMinute
        {
            get { return "WFPermissionCalcMinute"; }
        }
        public static string WFPermissionFlexibleMaxMinMinute
        {
            get { return "WFPermissionFlexibleMaxMinMinute"; }
        }
        public static string WFDailyWorkingHours
        {
            get { return "WFDailyWorkingHours"; }
        }
        public static string WFWorkedAzure
        {
            get { return "WFWorkedAzure"; }
        }
        public static string WFHirarchyTypeRealated
        {
            get { return "WFHirarchyTypeRealated"; }
        }
        public static string WFVacationReplacementEmployeeRequired
        {
            get { return "WFVacationReplacementEmployeeRequired"; }
        }
        public static string WFWorkByVacationTracks
        {
            get { return "WFWorkByVacationTracks"; }
        }
        public static string WFMonthOfEndYear
        {
            get { return "WFMonthOfEndYear"; }
        }
        /// <summary>
        /// The returned key has an underscore after Wf that the property name lacks. Searching
        /// stored ConfigKey values for the property name therefore will not find this row.
        /// </summary>
        public static string WfDisplayVacationsBalanceDependsOnStartEndPeriod
        {
            get { return "Wf_DisplayVacationsBalanceDependsOnStartEndPeriod"; }
        }
        /// <summary>
        /// From here several keys start with Vac instead of WF. The prefix is part of the stored
        /// key, so it stays when a key is referenced or renamed.
        /// </summary>
        public static string VacIgnorePlacementVacationBalance
        {
            get { return "VacIgnorePlacementVacationBalance"; }
        }
        /// <summary>
        /// These four ...BalanceCalcPeriod keys differ only in the word before Balance: none,
        /// Dayoff, Holiday and Other. A new variant needs its own property, because no code here
        /// builds the string from parts.
        /// </summary>
        public static string VacBalanceCalcPeriod
        {
            get { return "VacBalanceCalcPeriod"; }
        }
        public static string VacDayoffBalanceCalcPeriod
        {
            get { return "VacDayoffBalanceCalcPeriod"; }
        }
        public static string VacHolidayBalanceCalcPeriod
        {
            get { return "VacHolidayBalanceCalcPeriod"; }
        }
        public static string VacOtherBalanceCalcPeriod
        {
            get { return "VacOtherBalanceCalcPeriod"; }
        }
        public static string WFAllowMultipleVacationRequest
        {
            get { return "WFAllowMultipleVacationRequest"; }
        }
        public static string VacCheckCalculationWays
        {
            get { return "VacCheckCalculationWays"; }
        }
        public static string WFShowEstimatedBalance
        {
            get { return "WFShowEstimatedBalance"; }
        }
        public static string WFDayoffVacationCode
        {
            get { return " WFDayoffVacationCode"; }
        }
        public static string WFHolidayVacationCode
        {
            get { return "WFHolidayVacationCode"; }
        }
        public static string WFAddSplitDayOffAndHoliday
        {
            get { return "WFAddSplitDayOffAndHoliday"; }
        }
        public static string VacCheckEmpHaveFingerprint
        {
            get { return "VacCheckEmpHaveFingerprint"; }
        }
        public static string VacCompensationDateRequired
        {
            get { return "VacCompensationDateRequired"; }
        }
        public static string WFVacationBalanceSource
        {
            get { return "WFVacationBalanceSource"; }
        }
        public static string WFDiscountDayOffAndHolidayFromAnuual
        {
            get { return "WFDiscountDayOffAndHolidayFromAnuual"; }
        }
        public static string WFReplacementApprove
        {
            get { return "WFReplacementApprove"; }
        }
        public static string VacOverlappingVacation
        {
            get { return "VacOverlappingVacation"; }
        }
        public static string VacEmployeeReplacement
        {
            get { return "VacEmployeeReplacement"; }
        }
        public static string LocationManadatory
        {
            get { return "LocationManadatory"; }
        }
        public static string WFPermissionRequestReasonRequired
        {
            get { return "WFPermissionRequestReasonRequired"; }
        }
        public static string WFDisplayEmployeeFinancialPrivilege
        {
            get { return "WFDisplayEmployeeFinancialPrivilege"; }
        }
        /// <summary>
        /// Here the underscore appears in both the property name and the key, unlike the Wf_ keys,
        /// where only the key has it.
        /// </summary>
        public static string WF_DependOnTheTotalVacationsBalance
        {
            get { return "WF_DependOnTheTotalVacationsBalance"; }
        }
        public static string WFSelectLoanRequestDay
        {
            get { return "WFSelectLoanRequestDay"; }
        }
        public static string WFLoanRequestDay
        {
            get { return "WFLoanRequestDay"; }
        }
        public static string WFGuarantor
        {
            get { return "WFGuarantor"; }
        }
        /// <summary>
        /// The overtime-related keys in this stretch are spread among other keys rather than kept
        /// together, so a search by prefix such as WFOverTime will not return all of them. Some use
        /// OverTime and others Overtime.
        /// </summary>
        public static string WFMethodOFCalculateOvertime
        {
            get { return "WFMethodOFCalculateOvertime"; }
        }
        public static string WFOverTimeCountPerDay
        {
            get { return "WFOverTimeCountPerDay"; }
        }
        public static string WFDisplayOverTimeRequestToDate
        {
            get { return "WFDisplayOverTimeRequestToDate"; }
        }
        public static string WfCalculateOvertimeBeforeShift
        {
            get { return "WfCalculateOvertimeBeforeShift"; }
        }
        public static string WFDependsOnTheMonthOfClosure
        {
            get { return "WFDependsOnTheMonthOfClosure"; }
        }
        public static string WFIsOvertimeRequestNeedSectionApproval
        {
            get { return "WFIsOvertimeRequestNeedSectionApproval"; }
        }
        public static string WFOverTimeFinalRequired
        {
            get { return "WFOverTimeFinalRequired"; }
        }
        public static string WFChangeOvertimeTrack
        {
            get { return "WFChangeOvertimeTrack"; }
        }
        public static string WFOverTimeHoursCountForChangeTrack
        {
            get { return "WFOverTimeHoursCountForChangeTrack"; }
        }
        /// <summary>
        /// This key and a few others later, such as NumberOfCalculation and LocationManadatory,
        /// carry no WF or Vac prefix at all. The prefixes cannot be relied on to tell which keys
        /// belong to this module.
        /// </summary>
        public static string ReadTimeAttandancePayRoll
        {
            get { return "ReadTimeAttandancePayRoll"; }
        }
        public static string WFMinOverTimeHoursCount
        {
            get { return "WFMinOverTimeHoursCount"; }
        }
        public static string WFMaxOverTimeHoursCount
        {
            get { return "WFMaxOverTimeHoursCount"; }
        }
        public static string WFOverTimeNumberShiftHours
        {
            get { return "WFOverTimeNumberShiftHours"; }
        }
        public static string WFMonthelyWorkingDays
        {
            get { return "WFMonthelyWorkingDays"; }
        }
        public static string WFOvertimeRelatedIsToVacation
        {
            get { return "WFOvertimeRelatedIsToVacation"; }
        }
        public static string WFOvertimeRelatedToVacationCode
        {
            get { return "WFOvertimeRelatedToVacationCode"; }
        }
        public static string WFCanShowCost
        {
            get { return "WFCanShowCost"; }
        }
        /// <summary>
        /// The key text equals the property name exactly. Renaming the property with a refactoring
        /// tool changes only the C# identifier, never this literal, so stored rows stay matched.
        /// </summary>
        public static string NumberOfCalculation
        {
            get { return "NumberOfCalculation"; }
        }
        public static string WFMaximumPenaltiesPerMonth
        {
            get { return "WFMaximumPenaltiesPerMonth"; }
        }
        public static string WFPenaltyRepeatDuration
        {
            get { return "WFPenaltyRepeatDuration"; }
        }
        public static string WFCalculatePenalitesCountForCategory
        {
            get { return "WFCalculatePenalitesCountForCategory"; }
        }
        public static string WFCheckDayOffDependOn
        {
            get { return "WFCheckDayOffDependOn"; }
        }
        public static string WFDeleteSignatureAndAddInRequestModified
        {
            get { return "WFDeleteSignatureAndAddInRequestModified"; }
        }
        public static string WFMustRequestBeforeDays
        {
            get { return "WFMustRequestBeforeDays"; }
        }
        public static string WFMustRequestBeforeDaysforeignUser
        {
            get { return "WFMustRequestBeforeDaysforeignUser"; }
        }
        public static string WFAddDisclaimerRequestAfterResignationApproval
        {
            get { return "WFAddDisclaimerRequestAfterResignationApproval"; }
        }
        public static string WFPlacementOvertimeFinalHoursToShifthours
        {
            get { return "WFPlacementOvertimeFinalHoursToShifthours"; }
        }
        public static string WFOvertimeFinalFromTimeAttandanceOnly
        {
            get { return "WFOvertimeFinalFromTimeAttandanceOnly"; }
        }
        public static string WFHaveDisclaimer
        {
            get { return "WFHaveDisclaimer"; }
        }
        public static string WFAirTicketRequired
        {
            get { return "WFAirTicketRequired"; }
        }
        public static string WFSalaryAdvanceRequired
        {
            get { return "WFSalaryAdvanceRequired"; }
        }
        public static string WFAttachmentMandatory
        {
            get { return "WFAttachmentMandatory"; }
        }
        public static string WFCanEditTravelDirection
        {
            get { return "WFCanEditTravelDirection"; }
        }
        /// <summary>
        /// Key with an Attend prefix, distinct from both the WF and Vac groups above.
        /// </summary>
        public static string AttendDisplayResignationEmployee
        {
            get { return "AttendDisplayResignationEmployee"; }
        }
        public static string WFMinAirTicketOffersCount
        {
            get { return "WFMinAirTicketOffersCount"; }
        }
        public static string WFDaysNumDisclaimerBeforResignationDate
        {
            get { return "WFDaysNumDisclaimerBeforResignationDate"; }
        }
        public static string WFPromotionShowConfirmedApproval
        {
            get { return "WFPromotionShowConfirmedApproval"; }
        }
        public static string AlternateReceiveEmail
        {
            get { return "AlternateReceiveEmail"; }
        }
        public static string WFNumberMonthsAppointment
        {
            get { return "WFNumberMonthsAppointment"; }
        }
        public static string WFPromotionCheckIsOverBudget
        {
            get { return "WFPromotionCheckIsOverBudget"; }
        }
        public static string RedirectLinkText
        {
            get { return "RedirectLinkText"; }
        }
        public static string CanAddEmployeesForFingerArea
        {
            get { return "CanAddEmployeesForFingerArea"; }
        }
        public static string WorkByOfflineFingerPrint
        {
            get { return "WorkByOfflineFingerPrint"; }
        }
        /// <summary>
        /// The Academic...ReqIsApplyDuplicate keys share the same prefix and suffix and differ only
        /// in the middle segment. Each one needs a row of its own with exactly that segment.
        /// </summary>
        public static string AcademicResearchProfileReqIsApplyDuplicate
        {
            get { return "AcademicResearchProfileReqIsApplyDuplicate"; }
        }
        public static string AcademicPublicationReqIsApplyDuplicate
        {
            get { return "AcademicPublicationReqIsApplyDuplicate"; }
        }
        public static string AcademicScientificReqIsApplyDuplicate
        {
            get { return "AcademicScientificReqIsApplyDuplicate"; }
        }
        public static string AcademicCommitteeReqIsApplyDuplicate
        {
            get { return "AcademicCommitteeReqIsApplyDuplicate"; }
        }
        public static string AcademicProfDevCommunityServiceReqIsApplyDuplicate
        {
            get { return "AcademicProfDevCommunityServiceReqIsApplyDuplicate"; }
        }
        public static string AcademicAwardReqIsApplyDuplicate
        {
            get { return "AcademicAwardReqIsApplyDuplicate"; }
        }
        public static string AcademicSponserReqIsApplyDuplicate
        {
            get { return "AcademicSponserReqIsApplyDuplicate"; }
        }
        /// <summary>
        /// The stored key contains a hyphen in Co-Extra that a C# identifier cannot hold, so the
        /// property name and the key text necessarily differ here.
        /// </summary>
        public static string AcademicCoExtraReqIsApplyDuplicate
        {
            get { return "AcademicCo-ExtraReqIsApplyDuplicate"; }
        }
        public static string AcademicPGSupervisioReqIsApplyDuplicate
        {
            get { return "AcademicPGSupervisioReqIsApplyDuplicate"; }
        }
        public static string AcademicStructuralInstCapBReqIsApplyDuplicate
        {
            get { return "AcademicStructuralInstCapBReqIsApplyDuplicate"; }
        }
        public static string AcademicScholarshipReqIsApplyDuplicate
        {
            get { return "AcademicScholarshipReqIsApplyDuplicate"; }
        }
        /// <summary>
        /// The returned key carries a WF_ prefix that the property name omits. The same holds for
        /// SaveChangeMonthlyEffectsRequest just below.
        /// </summary>
        public static string MonthlyEffectsEmployeesWithDiffAmount
        {
            get { return "WF_MonthlyEffectsEmployeesWithDiffAmount"; }
        }
        public static string SaveChangeMonthlyEffectsRequest
        {
            get { return "WF_SaveChangeMonthlyEffectsRequest"; }
        }
        public static string WhatsAppAlternateMobileNumber
        {
            get { return "WhatsAppAlternateMobileNumber"; }
        }
        public static string SendWhatsAppMessageSetting
        {
            get { return "SendWhatsAppMessageSetting"; }
        }
        public static string ClosingTransactionNumber
        {
            get { return "ClosingTransactionNumber"; }
        }
        /// <summary>
        /// The key gains a Wf_ prefix absent from the property name, matching the pattern of
        /// WfDisplayVacationsBalanceDependsOnStartEndPeriod above.
        /// </summary>
        public static string TimeSheetMonthlyEffectHaveSameCalculatedBy
        {
            get { return "Wf_TimeSheetMonthlyEffectHaveSameCalculatedBy"; }
        }        public static string IntegrateWFWithRecruitment
        {
            get { return "IntegrateWFWithRecruitment"; }
        }
        /// <summary>
        /// The two WFNewHire... keys share a prefix and differ only in the final segment.
        /// </summary>
        public static string WFNewHireContractDataRequired
        {
            get { return "WFNewHireContractDataRequired"; }
        }
        public static string WFNewHireDisplayDocumentsTab
        {
            get { return "WFNewHireDisplayDocumentsTab"; }
        }
        public static string WFTrackAdministrativeStructureRequest
        {
            get { return "WFTrackAdministrativeStructureRequest"; }
        }
        public static string  AddOrganizationStructureFrom
        {
            get { return "AddOrganizationStructureFrom"; }
        }

        public static string WorkByPort465
        {
            get { return "WorkByPort465"; }
        }

        public static string WFGetNextEmployeeCodeFromEmployee
        {
            get { return "WFGetNextEmployeeCodeFromEmployee"; }
        }
        /// <summary>
        /// The four balance-display keys use two prefix forms, WFShow for annual, dayoff and
        /// holiday and WFVacShow for other. They cannot be produced from one pattern.
        /// </summary>
        public static string WFShowAnnualBalance
        {
            get { return "WFShowAnnualBalance"; }
        }
        public static string WFShowDayoffBalance {
            get { return "WFShowDayoffBalance"; }
        }
        public static string WFShowHolidayBalance
        {
            get { return "WFShowHolidayBalance"; }
        }
        public static string WFVacShowOtherBalance
        {
            get { return "WFVacShowOtherBalance"; }
        }
        /// <summary>
        /// Last key in the class. A new key is added as another get-only property that returns its
        /// exact stored text.
        /// </summary>
        public static string WFVacationRequestAttachment
        {
            get { return "WFVacationRequestAttachment"; }
        }
    }
}
