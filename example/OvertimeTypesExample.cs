/*
 * Stores five overtime type records, then edits and removes some, then queries them against clock
 * ranges. Each of the three stages opens its own unit of work, and the first two commit before the
 * next one opens. The first stage adds the records. The second prints them, replaces the night
 * record with higher factors and deletes the temporary type. The third prints the result and asks
 * the repository how sample ranges fall into the seeded bands.
 */
using System;
using System.Linq;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;

namespace Example
{
    /// <summary>
    /// J2 and J3: overtime type records through the unit of work, and the pay bands.
    /// </summary>
    public static class OvertimeTypesExample
    {
        public static void Run(Composition composition)
        {
            Console.WriteLine("== J2 overtime type records");
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                // The seeded bands are consecutive and do not overlap: 08:00–17:59, 18:00–21:59
                // and 22:00–23:59. The weekly type and code 99 have no times at all.
                unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Sang, Name = "Morning", Arabic_Name = "صباحي", FromTime = new TimeSpan(8, 0, 0), ToTime = new TimeSpan(17, 59, 0), Factor = 1.25 });
                unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Chieu, Name = "Afternoon", Arabic_Name = "مسائي", FromTime = new TimeSpan(18, 0, 0), ToTime = new TimeSpan(21, 59, 0), Factor = 1.5 });
                unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Dem, Name = "Night", Arabic_Name = "ليلي", FromTime = new TimeSpan(22, 0, 0), ToTime = new TimeSpan(23, 59, 0), Factor = 2 });
                unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Theo_Tuan, Name = "Weekly", Arabic_Name = "أسبوعي", Factor = 1 });
                // Code 99 is not taken from Utility.OverTime. It is added here only so the second
                // stage can remove it.
                unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = 99, Name = "Temporary", Arabic_Name = "مؤقت", Factor = 1 });
                unitOfWork.Commit();
            }
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                Print(unitOfWork);
                var night = unitOfWork.OverTimeTypeRepo.GetById((int)Utility.OverTime.BT_Dem);
                // Edit receives a new object rather than the one just read. Every field the object
                // must keep is therefore copied from it, because any property left out would take
                // its default value. Factor goes from 2 to 1.75, and BalanceFactor is set to 2.
                unitOfWork.OverTimeTypeRepo.Edit(new OvertimeType { OvertimeTypeCode = night.OvertimeTypeCode, Name = night.Name, Arabic_Name = night.Arabic_Name, FromTime = night.FromTime, ToTime = night.ToTime, Factor = 1.75, BalanceFactor = 2 });
                unitOfWork.OverTimeTypeRepo.Remove(unitOfWork.OverTimeTypeRepo.GetById(99));
                unitOfWork.Commit();
            }
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                Console.WriteLine("after editing the night band and removing the temporary type:");
                Print(unitOfWork);

                Console.WriteLine("== J3 overtime bands and blended factor");
                // 16:00–19:00 crosses the seeded boundary between 17:59 and 18:00, so it spans the
                // morning and afternoon bands.
                TimeSpan from = new TimeSpan(16, 0, 0), to = new TimeSpan(19, 0, 0);
                var morning = unitOfWork.OverTimeTypeRepo.GetTimeMorning(from, to, out TimeSpan? evening);
                var weekly = unitOfWork.OverTimeTypeRepo.GetById((int)Utility.OverTime.BT_Theo_Tuan);
                // Both nullable results are read through .Value, so this line throws if either
                // comes back null. The "blended factor" printed is simply the weekly record's
                // stored Factor, formatted with at most four decimals.
                Console.WriteLine($"16:00-19:00: morning minutes {morning.Value.TotalMinutes}, evening minutes {evening.Value.TotalMinutes}, blended factor {weekly.Factor:0.####}");
                Console.WriteLine($"16:00-19:00 both ends in the morning band: {unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeMorning(from, to)}");
                // 18:30–20:00 lies wholly within the seeded 18:00–21:59 band. The result is
                // dereferenced, so a null return would throw.
                var inside = unitOfWork.OverTimeTypeRepo.GetOvertimeTypeOpenLaw(new TimeSpan(18, 30, 0), new TimeSpan(20, 0, 0));
                Console.WriteLine($"18:30-20:00 lies inside one band: {inside.Name}, factor {inside.Factor}");
                // The start, 22:30, is later than the end, 19:00, so this range runs past
                // midnight. The out flag reports whether it goes from the night band to the
                // afternoon band.
                var evenings = unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeEvening(new TimeSpan(22, 30, 0), new TimeSpan(19, 0, 0), out bool nightToAfternoon);
                Console.WriteLine($"22:30-19:00 in the evening bands: {evenings}, from night to afternoon: {nightToAfternoon}");
            }
        }

        private static void Print(IUnitOfWork unitOfWork)
        {
            // Records are sorted by code so that the printout does not depend on the order the
            // store returns them in.
            foreach (var type in unitOfWork.OverTimeTypeRepo.GetAll().OrderBy(p => p.OvertimeTypeCode))
                Console.WriteLine($"  {type.OvertimeTypeCode} {type.Name} ({type.Arabic_Name}) {type.FromTime}-{type.ToTime} factor {type.Factor} balance factor {type.BalanceFactor}");
        }
    }
}
