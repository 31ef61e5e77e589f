/*
 * Stores and edits overtime-type rows through an EF Core WorkflowContext, and works out blended
 * overtime pay factors from a shift's start and end times. Each row has a FromTime/ToTime window
 * and a Factor. The rows coded BT_Sang, BT_Chieu and BT_Dem are the windows a shift is split
 * across, and the BT_Theo_Tuan row receives the blended factor. GetTimeMorning does the per-window
 * minute split, and the two OpenLaw Morning/Evening methods call it with one end clamped to the
 * BT_Dem ToTime. Blended factors are written onto the tracked BT_Theo_Tuan entity, and no method
 * here calls SaveChanges.
 */
using DAL.Workflow.IRepositories.BasicData;
using SST.ArchitectureBase.IRepositories;
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.Repositories.BasicData
{

    public class OverTimeTypeRepo : IOverTimeTypeRepo
    {
        /// <summary>
        /// Disposed and set to null by Dispose(bool), so any data method called after disposal
        /// fails on this null reference.
        /// </summary>
        private WorkflowContext _context;
        public OverTimeTypeRepo(WorkflowContext context)
        {
            _context = context;
        }
        #region IRepository<OverTimeType> Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context at most once: the null check turns a second Dispose into a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        #region Basic methods
        /// <summary>
        /// Only stages an insert in the context's change tracker; nothing is written until a save
        /// happens outside this class.
        /// </summary>
        public void Add(OvertimeType entity)
        {
            _context.OvertimeTypes.Add(entity);
        }
        public IEnumerable<OvertimeType> GetAll()
        {
            // Loads the whole table into a list at once.
            return _context.OvertimeTypes.ToList();
        }
        public OvertimeType GetById(int id)
        {
            // Looks up by OvertimeTypeCode and returns null when no row has that code.
            return _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == id);
        }
        public void Edit(OvertimeType entity)
        {
            // Single throws when no row, or more than one row, has this code, so Edit requires
            // exactly one match.
            var persisted = _context.OvertimeTypes.Single(c => c.OvertimeTypeCode == entity.OvertimeTypeCode); 
            // Copies the incoming entity's scalar values onto the tracked row, so only the
            // properties that differ are marked as modified.
            _context.Entry(persisted).CurrentValues.SetValues(entity);
        }
        public void Remove(OvertimeType entity)
        {
            _context.OvertimeTypes.Remove(entity);
        }
        #endregion
        #endregion

        /// <summary>
        /// Splits a shift across the morning, BT_Chieu and BT_Dem windows and returns the morning
        /// minutes; the BT_Chieu and BT_Dem minutes are summed into timeEvening. Window bounds are
        /// inclusive, and a null time matches no window because lifted comparisons with null are
        /// false. Example with a 06:00–08:00 morning window: timeFrom 07:00 gives 60 minutes.
        /// </summary>
        public TimeSpan? GetTimeMorning(TimeSpan? timeFrom, TimeSpan? timeTo, out TimeSpan? timeEvening)
        {
            bool checkMorning = false;
            bool checkEveningStart = false;
            bool checkEveningEnd = false;
            TimeSpan? timeSalary = null;
            timeEvening = null;
            double? salaryMorning = 0;
            double? salaryEveningStart = 0;
            double? salaryEveningEnd = 0;
            OvertimeType dateSalaryType;
            // One minute, added where a window's inclusive end is used, so that the end minute
            // itself is counted.
            TimeSpan span = new TimeSpan(0, 1, 0);
            TimeSpan? timeRest = null;
            var ot = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Sang);
            // A start inside the morning window takes precedence. Only when the start is outside
            // it is the end tested.
            if (ot != null && ot.FromTime <= timeFrom && ot.ToTime >= timeFrom)
            {
                checkMorning = true;
                timeSalary = ot.ToTime - timeFrom;
                salaryMorning = timeSalary.Value.TotalMinutes * ot.Factor;
                // Moves the start to the minute after the morning window, so the evening checks
                // below can pick up the rest of the shift from there.
                timeFrom = ot.ToTime.Value.Add(span);
            }
            else if (ot != null && ot.FromTime <= timeTo && ot.ToTime >= timeTo)
            {
                checkMorning = true;
                timeSalary = timeTo - ot.FromTime;
                salaryMorning = timeSalary.Value.TotalMinutes * ot.Factor;
            }
            var otEveningStart = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Chieu);
            var otEveningEnd = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Dem);
            if (otEveningStart != null && otEveningStart.FromTime <= timeTo && otEveningStart.ToTime >= timeTo)
            {
                checkEveningEnd = true;
                // The shift ends inside the BT_Chieu window, so it is counted from that window's
                // start up to and including timeTo.
                timeEvening = timeTo.Value.Add(span) - otEveningStart.FromTime;
                salaryEveningEnd = timeEvening.Value.TotalMinutes * otEveningStart.Factor;
            }
            else if (otEveningStart != null && otEveningStart.FromTime <= timeFrom && otEveningStart.ToTime >= timeFrom)
            {
                checkEveningEnd = true;
                timeEvening = otEveningStart.ToTime.Value.Add(span) - timeFrom;
                salaryEveningEnd = timeEvening.Value.TotalMinutes * otEveningStart.Factor;
                // Moves the start to the BT_Dem window's start so the BT_Dem from-branch below can
                // count that window too. This line needs a BT_Dem row.
                timeFrom = otEveningEnd.FromTime;
            }
            if (otEveningEnd != null && otEveningEnd.FromTime <= timeTo && otEveningEnd.ToTime >= timeTo)
            {
                checkEveningStart = true;
                timeRest = timeTo - otEveningEnd.FromTime;
                salaryEveningStart = timeRest.Value.TotalMinutes * otEveningEnd.Factor;
            }
            else if (otEveningEnd != null && otEveningEnd.FromTime <= timeFrom && otEveningEnd.ToTime >= timeFrom)
            {
                checkEveningStart = true;
                timeRest = otEveningEnd.ToTime.Value.Add(span) - timeFrom;
                salaryEveningStart = timeRest.Value.TotalMinutes * otEveningEnd.Factor;
            }
            // Folds the BT_Dem minutes into the out value, so timeEvening covers both evening
            // windows.
            if (timeRest != null)
            {
                if (timeEvening == null)
                    timeEvening = timeRest;
                else
                    timeEvening = timeEvening + timeRest;
            }

            if (checkMorning && (checkEveningEnd || checkEveningStart))
            {
                var timeSalaryTotal = timeEvening + timeSalary;
                // Minute-weighted average of the window factors. Example: 60 min at 1.5 and 120
                // min at 2.0 give (90 + 240) / 180 ≈ 1.83.
                var factor = ((salaryEveningEnd + salaryMorning + salaryEveningStart) / timeSalaryTotal.Value.TotalMinutes);
                dateSalaryType = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Theo_Tuan);
                // Sets the factor on the tracked entity only; the value persists only if the
                // context is saved elsewhere.
                if (dateSalaryType != null)
                    dateSalaryType.Factor = factor.Value;
            }
            return timeSalary;
        }

        /// <summary>
        /// True only when both ends fall inside the BT_Sang window; false when that row is absent
        /// or either time is null.
        /// </summary>
        public bool CheckFromAndToTimeMorning(TimeSpan? timeFrom, TimeSpan? timeTo)
        {
            bool checkFromInRange = false;
            bool checkToInRange = false;

            var ot = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Sang);
            if (ot != null)
            {
                if (ot.FromTime <= timeFrom && ot.ToTime >= timeFrom)
                    checkFromInRange = true;
                if (ot.FromTime <= timeTo && ot.ToTime >= timeTo)
                    checkToInRange = true;
            }
            return checkFromInRange && checkToInRange ? true : false;
        }

        /// <summary>
        /// True when each end lies in either the BT_Chieu or the BT_Dem window. The out flag is set
        /// only when the start is in BT_Dem and the end is in BT_Chieu. BT_Chieu is tested first,
        /// so it wins where the windows overlap.
        /// </summary>
        public bool CheckFromAndToTimeEvening(TimeSpan? timeFrom, TimeSpan? timeTo, out bool fromEvening2TOEvening1)
        {
            bool checkFromInRange = false;
            bool checkToInRange = false;
            bool checkFromInRangeEndEvening = false;
            bool checkToInRangeEndEvening = false;

            fromEvening2TOEvening1 = false;

            var otEveningStart = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Chieu);
            var otEveningEnd = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Dem);
            if (otEveningStart != null && otEveningStart.FromTime <= timeFrom && otEveningStart.ToTime >= timeFrom)
                checkFromInRange = true;
            else if (otEveningEnd != null && otEveningEnd.FromTime <= timeFrom && otEveningEnd.ToTime >= timeFrom)
            {
                checkFromInRange = true;
                checkFromInRangeEndEvening = true;
            }
            if (otEveningStart != null && otEveningStart.FromTime <= timeTo && otEveningStart.ToTime >= timeTo)
            {
                checkToInRange = true;
                checkToInRangeEndEvening = true;
            }
            else if (otEveningEnd != null && otEveningEnd.FromTime <= timeTo && otEveningEnd.ToTime >= timeTo)
            {
                checkToInRange = true;
            }
            if (checkFromInRangeEndEvening && checkToInRangeEndEvening)
                fromEvening2TOEvening1 = true;

            return checkFromInRange && checkToInRange ? true : false;
        }

        public OvertimeType GetOvertimeTypeByHour(TimeSpan? timeFrom, TimeSpan? timeTo)
        {
            // Returns the first row whose window contains timeFrom. timeTo takes no part in the
            // match.
            return _context.OvertimeTypes.FirstOrDefault(p => p.FromTime <= timeFrom && p.ToTime >= timeFrom);
        }

        /// <summary>
        /// Clamps the shift end to the BT_Dem ToTime, splits that part with GetTimeMorning, and
        /// treats the time beyond the clamp as extra minutes at the morning factor. It requires
        /// BT_Dem, BT_Sang and BT_Chieu rows, and an evening match in GetTimeMorning, or the .Value
        /// and member accesses throw.
        /// </summary>
        public OvertimeType GetOvertimeTypeOpenLawMorning(TimeSpan? timeFrom, TimeSpan? timeTo)
        {
            OvertimeType ot;
            var otSalaryMorning = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Sang);
            var otSalaryEveningStart = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Chieu);
            var otSalaryEveningEnd = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Dem).ToTime;
            // GetTimeMorning may already write a factor onto the BT_Theo_Tuan row; that value is
            // overwritten below.
            TimeSpan? timeSalariModify = GetTimeMorning(timeFrom, otSalaryEveningEnd, out TimeSpan? timeEveningModify);

            var timeRest = timeTo - otSalaryEveningEnd;

            double? totalSalaryWeek = 0;
            double? totalSalaryOpenLaw = 0;

            // All evening minutes, BT_Dem ones included, are priced at the BT_Chieu factor here.
            totalSalaryWeek = Math.Round(timeEveningModify.Value.TotalMinutes) * otSalaryEveningStart.Factor;
            totalSalaryOpenLaw = Math.Round(timeSalariModify.Value.TotalMinutes + timeRest.Value.TotalMinutes) * otSalaryMorning.Factor;

            var timeSalaryTotal = timeEveningModify + timeSalariModify + timeRest;
            // Minutes are rounded before weighting. Example: 120 evening min at 2.0 plus 60 + 30
            // min at 1.5 give (240 + 135) / 210 ≈ 1.79.
            var factor = (totalSalaryWeek + totalSalaryOpenLaw) / Math.Round(timeSalaryTotal.Value.TotalMinutes);
            ot = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Theo_Tuan);
            if (ot != null)
                ot.Factor = factor.Value;
            return ot;
        }

        /// <summary>
        /// Mirror of the morning variant: the start is clamped to the BT_Dem ToTime, and the span
        /// from timeFrom to that point is priced at the BT_Chieu factor together with the evening
        /// minutes.
        /// </summary>
        public OvertimeType GetOvertimeTypeOpenLawEvening(TimeSpan? timeFrom, TimeSpan? timeTo)
        {
            OvertimeType ot;
            var otSalaryMorning = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Sang);
            var otSalaryEveningStart = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Chieu);
            var otSalaryEveningEnd = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Dem).ToTime;
            TimeSpan? timeSalariMordify = GetTimeMorning(otSalaryEveningEnd, timeTo, out TimeSpan? timeEveningModify);

            // Time from the shift start up to the BT_Dem ToTime, added to the evening minutes
            // below.
            var timeRest = otSalaryEveningEnd - timeFrom;

            double? totalSalaryWeek = 0;
            double? totalSalaryOpenLaw = 0;

            totalSalaryWeek = Math.Round(timeEveningModify.Value.TotalMinutes + timeRest.Value.TotalMinutes) * otSalaryEveningStart.Factor;
            totalSalaryOpenLaw = Math.Round(timeSalariMordify.Value.TotalMinutes) * otSalaryMorning.Factor;

            var timeSalaryTotal = timeEveningModify + timeSalariMordify + timeRest;
            var factor = (totalSalaryWeek + totalSalaryOpenLaw) / Math.Round(timeSalaryTotal.Value.TotalMinutes);
            ot = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Theo_Tuan);
            if (ot != null)
                ot.Factor = factor.Value;
            return ot;
        }

        /// <summary>
        /// When the shift touches the morning window and an evening window, this returns
        /// BT_Theo_Tuan with a minute-weighted factor. Otherwise it returns the first row whose
        /// window contains timeFrom, or null. Unlike GetTimeMorning, the start is never shifted
        /// between windows.
        /// </summary>
        public OvertimeType GetOvertimeTypeOpenLaw(TimeSpan? timeFrom, TimeSpan? timeTo)
        {
            bool checkSalaryMorningInRange = false;
            bool checkSalaryEveningStartInRange = false;
            bool checkSalaryEveningEndInRange = false;
            TimeSpan? timeSalaryMorning = null;
            TimeSpan? timeSalaryEvening = null;
            double? salaryMorning = 0;
            double? salaryEvening = 0;
            OvertimeType ot;
            var otSalaryMorning = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Sang);
            var otSalaryEveningStart = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Chieu);
            var otSalaryEveningEnd = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Dem);
            if (otSalaryMorning != null)
            {
                if (otSalaryMorning.FromTime <= timeFrom && otSalaryMorning.ToTime >= timeFrom)
                {
                    checkSalaryMorningInRange = true;
                    timeSalaryMorning = otSalaryMorning.ToTime - timeFrom;
                    salaryMorning = timeSalaryMorning.Value.TotalMinutes * otSalaryMorning.Factor;
                }
                else if (otSalaryMorning.FromTime <= timeTo && otSalaryMorning.ToTime >= timeTo)
                {
                    checkSalaryMorningInRange = true;
                    timeSalaryMorning = timeTo - otSalaryMorning.FromTime;
                    salaryMorning = timeSalaryMorning.Value.TotalMinutes * otSalaryMorning.Factor;
                }
            }
            if (otSalaryEveningStart != null)
            {
                if (otSalaryEveningStart.FromTime <= timeTo && otSalaryEveningStart.ToTime >= timeTo)
                {
                    checkSalaryEveningStartInRange = true;
                    TimeSpan span = new TimeSpan(0, 1, 0);
                    // Only this BT_Chieu end branch adds the extra minute; the from-branch below
                    // counts up to ToTime without it.
                    timeSalaryEvening = (timeTo.Value.Add(span) - otSalaryEveningStart.FromTime);
                    salaryEvening = timeSalaryEvening.Value.TotalMinutes * otSalaryEveningStart.Factor;
                }
                else if (otSalaryEveningStart.FromTime <= timeFrom && otSalaryEveningStart.ToTime >= timeFrom)
                {
                    checkSalaryEveningStartInRange = true;
                    timeSalaryEvening = otSalaryEveningStart.ToTime - timeFrom;
                    salaryEvening = timeSalaryEvening.Value.TotalMinutes * otSalaryEveningStart.Factor;
                }
            }
            if (otSalaryEveningEnd != null)
            {
                if (otSalaryEveningEnd.FromTime <= timeTo && otSalaryEveningEnd.ToTime >= timeTo)
                {
                    checkSalaryEveningEndInRange = true;
                    // A BT_Dem match replaces the BT_Chieu duration and pay computed above rather
                    // than adding to them.
                    timeSalaryEvening = timeTo - otSalaryEveningEnd.FromTime;
                    salaryEvening = timeSalaryEvening.Value.TotalMinutes * otSalaryEveningEnd.Factor;
                }
                else if (otSalaryEveningEnd.FromTime <= timeFrom && otSalaryEveningEnd.ToTime >= timeFrom)
                {
                    checkSalaryEveningEndInRange = true;
                    timeSalaryEvening = otSalaryEveningEnd.ToTime - timeFrom;
                    salaryEvening = timeSalaryEvening.Value.TotalMinutes * otSalaryEveningEnd.Factor;
                }
            }
            if (checkSalaryMorningInRange && (checkSalaryEveningStartInRange || checkSalaryEveningEndInRange))
            {
                var timeSalaryTotal = timeSalaryMorning + timeSalaryEvening;
                // Example: 60 morning min at 1.5 with 90 evening min at 2.0 gives (90 + 180) / 150
                // = 1.8.
                var factor = ((salaryMorning + salaryEvening) / timeSalaryTotal.Value.TotalMinutes);
                ot = _context.OvertimeTypes.FirstOrDefault(p => p.OvertimeTypeCode == (int)Utility.OverTime.BT_Theo_Tuan);
                if (ot != null)
                    ot.Factor = factor.Value;
            }
            else
                ot = _context.OvertimeTypes.FirstOrDefault(p => p.FromTime <= timeFrom && p.ToTime >= timeFrom);
            return ot;
        }
    }
}
