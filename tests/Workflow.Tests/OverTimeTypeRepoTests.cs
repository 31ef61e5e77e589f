/*
 * Seeds a fresh composition with overtime bands and checks, through new units of work, that repo
 * edits persist and that the band methods split periods and blend factors. WithBands commits the
 * rows before each test opens its own unit of work. Each test passes its own name, so each works
 * on its own folder.
 */
using System;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;
using Example;
using Xunit;

namespace Workflow.Tests
{
    public class OverTimeTypeRepoTests
    {
        /// <summary>
        /// Seeds four rows: morning 08:00–17:59 at factor 1.5, afternoon 18:00–21:59 at 2, an
        /// optional night row 22:00–23:59 at 3, and a weekly row with no times at 1. It returns the
        /// composition rather than a unit of work, so the caller opens a new one that reads the
        /// committed rows.
        /// </summary>
        private static Composition WithBands(string name, bool withNight = true)
        {
            var composition = TestComposition.New(name);
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Sang, Name = "Morning", FromTime = new TimeSpan(8, 0, 0), ToTime = new TimeSpan(17, 59, 0), Factor = 1.5 });
                unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Chieu, Name = "Afternoon", FromTime = new TimeSpan(18, 0, 0), ToTime = new TimeSpan(21, 59, 0), Factor = 2 });
                if (withNight)
                    unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Dem, Name = "Night", FromTime = new TimeSpan(22, 0, 0), ToTime = new TimeSpan(23, 59, 0), Factor = 3 });
                unitOfWork.OverTimeTypeRepo.Add(new OvertimeType { OvertimeTypeCode = (int)Utility.OverTime.BT_Theo_Tuan, Name = "Weekly", Factor = 1 });
                // Without this commit, later units of work would not see the seeded rows.
                unitOfWork.Commit();
            }
            return composition;
        }

        [Fact]
        public void RecordsAreSavedThroughTheUnitOfWork()
        {
            var composition = WithBands(nameof(RecordsAreSavedThroughTheUnitOfWork));
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                // The count is 4 because withNight defaults to true. The cast throws
                // InvalidCastException if GetAll returns any other collection type.
                Assert.Equal(4, ((System.Collections.Generic.List<OvertimeType>)unitOfWork.OverTimeTypeRepo.GetAll()).Count);
                var night = unitOfWork.OverTimeTypeRepo.GetById((int)Utility.OverTime.BT_Dem);
                // Edit gets a new object with the same code, not the instance returned by GetById,
                // and the test expects the changed name and factor to be stored.
                unitOfWork.OverTimeTypeRepo.Edit(new OvertimeType { OvertimeTypeCode = night.OvertimeTypeCode, Name = "Late", FromTime = night.FromTime, ToTime = night.ToTime, Factor = 2.5 });
                unitOfWork.OverTimeTypeRepo.Remove(unitOfWork.OverTimeTypeRepo.GetById((int)Utility.OverTime.BT_Theo_Tuan));
                unitOfWork.Commit();
            }
            // A second unit of work shows that the edit and the removal were committed, not only
            // held in the first one.
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                var night = unitOfWork.OverTimeTypeRepo.GetById((int)Utility.OverTime.BT_Dem);
                Assert.Equal(("Late", 2.5), (night.Name, night.Factor));
                Assert.Null(unitOfWork.OverTimeTypeRepo.GetById((int)Utility.OverTime.BT_Theo_Tuan));
            }
        }

        [Fact]
        public void BandsSplitAPeriodAndBlendTheFactor()
        {
            using (var unitOfWork = WithBands(nameof(BandsSplitAPeriodAndBlendTheFactor)).NewUnitOfWork())
            {
                var repo = unitOfWork.OverTimeTypeRepo;
                // 17:00 to 18:30: 59 morning minutes, and 31 evening minutes as the band end counts
                var morning = repo.GetTimeMorning(new TimeSpan(17, 0, 0), new TimeSpan(18, 30, 0), out TimeSpan? evening);
                Assert.Equal((59d, 31d), (morning.Value.TotalMinutes, evening.Value.TotalMinutes));
                // the minute-weighted factor is written on BT_Theo_Tuan
                Assert.Equal((59 * 1.5 + 31 * 2) / 90, repo.GetById((int)Utility.OverTime.BT_Theo_Tuan).Factor, 6);
                // 17:00–18:30 crosses the morning band's 17:59 end, so the check fails, while
                // 09:00–17:59 lies wholly inside that band.
                Assert.False(repo.CheckFromAndToTimeMorning(new TimeSpan(17, 0, 0), new TimeSpan(18, 30, 0)));
                Assert.True(repo.CheckFromAndToTimeMorning(new TimeSpan(9, 0, 0), new TimeSpan(17, 59, 0)));
                // The period starts in the night band and ends in the afternoon band, so the check
                // passes and sets the flag.
                Assert.True(repo.CheckFromAndToTimeEvening(new TimeSpan(22, 30, 0), new TimeSpan(19, 0, 0), out bool nightToAfternoon) && nightToAfternoon);
                // 18:00 is exactly the afternoon band's start, so the boundary minute belongs to
                // that band.
                Assert.Equal("Afternoon", repo.GetOvertimeTypeByHour(new TimeSpan(18, 0, 0), null).Name);
                // 16:00 to 23:00: 119 morning minutes and the 60 night minutes from the band start
                Assert.Equal((119 * 1.5 + 60 * 3) / 179, repo.GetOvertimeTypeOpenLaw(new TimeSpan(16, 0, 0), new TimeSpan(23, 0, 0)).Factor, 6);
            }
        }

        [Fact]
        public void BandRules()
        {
            // The night row is left out so the tests can see how the methods behave when a band is
            // missing.
            using (var unitOfWork = WithBands(nameof(BandRules), withNight: false).NewUnitOfWork())
            {
                var repo = unitOfWork.OverTimeTypeRepo;
                // a period inside one band takes that band, and the weekly factor stays
                Assert.Equal("Afternoon", repo.GetOvertimeTypeOpenLaw(new TimeSpan(18, 30, 0), new TimeSpan(20, 0, 0)).Name);
                Assert.Equal(1, repo.GetById((int)Utility.OverTime.BT_Theo_Tuan).Factor);
                // a period outside the morning band has no morning minutes
                Assert.Null(repo.GetTimeMorning(new TimeSpan(18, 30, 0), new TimeSpan(20, 0, 0), out TimeSpan? evening));
                Assert.Equal(121, evening.Value.TotalMinutes); // from the band start
                // with the night band missing, only the afternoon band counts as evening
                Assert.False(repo.CheckFromAndToTimeEvening(new TimeSpan(22, 30, 0), new TimeSpan(19, 0, 0), out bool nightToAfternoon) || nightToAfternoon);
                // With no night row, a period from morning to 23:00 is expected to throw
                // NullReferenceException.
                Assert.Throws<NullReferenceException>(() => repo.GetOvertimeTypeOpenLawMorning(new TimeSpan(9, 0, 0), new TimeSpan(23, 0, 0)));
            }
        }
    }
}
