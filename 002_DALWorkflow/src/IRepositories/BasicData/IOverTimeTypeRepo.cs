/*
 * Extends the generic OvertimeType repository with checks and look-ups over a from–to time span
 * whose bounds may each be missing.
 */
using System;
using DAL.Workflow.Entities.BasicData;
using SST.ArchitectureBase.IRepositories;

namespace DAL.Workflow.IRepositories.BasicData
{
    public interface IOverTimeTypeRepo : IRepository<OvertimeType>
    {
        /// <summary>
        /// Returns one span and hands a second back through timeEvening.
        /// </summary>
        TimeSpan? GetTimeMorning(TimeSpan? timeFrom, TimeSpan? timeTo, out TimeSpan? timeEvening);
        bool CheckFromAndToTimeMorning(TimeSpan? timeFrom, TimeSpan? timeTo);
        bool CheckFromAndToTimeEvening(TimeSpan? timeFrom, TimeSpan? timeTo, out bool fromEvening2TOEvening1);
        /// <summary>
        /// Every look-up takes nullable times, so callers may pass a missing bound.
        /// </summary>
        OvertimeType GetOvertimeTypeByHour(TimeSpan? timeFrom, TimeSpan? timeTo);
        OvertimeType GetOvertimeTypeOpenLawMorning(TimeSpan? timeFrom, TimeSpan? timeTo);
        OvertimeType GetOvertimeTypeOpenLawEvening(TimeSpan? timeFrom, TimeSpan? timeTo);
        OvertimeType GetOvertimeTypeOpenLaw(TimeSpan? timeFrom, TimeSpan? timeTo);
    }
}
