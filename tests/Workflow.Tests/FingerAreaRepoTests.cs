/*
 * Tests how the finger area repository edits punch records and what those edits copy into the
 * payroll table. Each test seeds one composition with two visible areas, one of them without a
 * short name, and one punch that has no area. It then edits through a unit of work. Results are
 * read back through a fresh context, and payroll rows are read with Dapper. Edits that set an area
 * on an existing punch add a payroll row, while edits that match no punch or clear the area add
 * none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.FingerAreas;
using DAL.Workflow.Models;
using DALTATO.Dapper;
using Example;
using Payroll;
using Xunit;

namespace Workflow.Tests
{
    public class FingerAreaRepoTests
    {
        /// <summary>
        /// Two areas, the second without a short name, and one punch with no area.
        /// </summary>
        private static (Composition composition, int named, int unnamed, int punch) WithPunch(string name)
        {
            var composition = TestComposition.New(name);
            var named = new FingerArea { Name = "Office", ShortName = "HQ", IsVisible = true };
            var unnamed = new FingerArea { Name = "Yard", IsVisible = true };
            // The punch's employee 55, direction 1 and check time 16:30:05 are the values the
            // first test expects to find again in the payroll row.
            var punch = new FingerAreaCheckPointLog { EmployeeCode = 55, DirectionType = 1, CheckDateTime = new DateTime(2026, 3, 1, 16, 30, 5), CreationDate = new DateTime(2026, 3, 1) };
            using (var context = composition.NewContext())
            {
                // Both areas and the punch are saved in one SaveChanges, so their store-generated
                // codes exist before the tuple below reads them.
                context.FingerAreas.AddRange(named, unnamed);
                context.FingerAreaCheckPointLogs.Add(punch);
                context.SaveChanges();
            }
            // The codes are read after the context is disposed; SaveChanges has already written
            // the generated keys back onto these entity objects.
            return (composition, named.FingerAreaCode, unnamed.FingerAreaCode, punch.FingerAreaCheckPointLogCode);
        }

        private static List<TimeCheckInOutPureData> PayrollRows()
        {
            // Reads every payroll row on the payroll connection through Dapper rather than the
            // workflow context, so the asserts see only what the repository wrote to that store.
            return DapperDataLayer.Query<TimeCheckInOutPureData>(ConnectionManager.PayrollConnectionString, "SELECT * FROM TimeCheckInOutPureData");
        }

        private static int? StoredArea(Composition composition)
        {
            // A new context each call reads the stored value instead of an entity tracked earlier;
            // Single also asserts that exactly one punch exists.
            using (var context = composition.NewContext())
                return context.FingerAreaCheckPointLogs.Single().FingerAreaCode;
        }

        [Fact]
        public void EditedPunchGetsItsAreaAndIsCopiedToPayroll()
        {
            var (composition, named, _, punch) = WithPunch(nameof(EditedPunchGetsItsAreaAndIsCopiedToPayroll));
            using (var unitOfWork = composition.NewUnitOfWork())
                Assert.True(unitOfWork.FingerAreaRepo.EditFingerAreaCheckPointLogList(9, new List<FingerAreaCheckPointLogModel> { new FingerAreaCheckPointLogModel { FingerAreaCheckPointLogCode = punch, FingerAreaCode = named } }));
            using (var context = composition.NewContext())
            {
                var stored = context.FingerAreaCheckPointLogs.Single();
                Assert.Equal((named, 9), (stored.FingerAreaCode, stored.ModifiedBy));
            }
            var row = Assert.Single(PayrollRows());
            // The payroll row takes the date part of the check time, the time as "HH:mm:ss", the
            // area's short name as machine number, the direction as a string and "GPS" as its
            // adder.
            Assert.Equal((55, new DateTime(2026, 3, 1), "16:30:05", "HQ", "1", "GPS"), (row.EmployeeCode, row.MyDate, row.MyTime, row.MachineNumber, row.InOut, row.AddBy));
        }

        [Fact]
        public void EditBranches()
        {
            var (composition, _, unnamed, punch) = WithPunch(nameof(EditBranches));
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                var repo = unitOfWork.FingerAreaRepo;
                // a code that matches no punch updates nothing and adds nothing to payroll
                Assert.True(repo.EditFingerAreaCheckPointLogModel(9, new FingerAreaCheckPointLogModel { FingerAreaCheckPointLogCode = punch + 1, FingerAreaCode = unnamed }));
                Assert.Empty(PayrollRows());
                // an area without a short name reaches payroll as machine "0"
                Assert.True(repo.EditFingerAreaCheckPointLogModel(9, new FingerAreaCheckPointLogModel { FingerAreaCheckPointLogCode = punch, FingerAreaCode = unnamed }));
                // Single also proves that the unmatched edit above wrote no row.
                Assert.Equal("0", Assert.Single(PayrollRows()).MachineNumber);
                // no area clears the punch's area, alone or in a list, and adds nothing to payroll
                Assert.True(repo.EditFingerAreaCheckPointLogList(9, new List<FingerAreaCheckPointLogModel> { new FingerAreaCheckPointLogModel { FingerAreaCheckPointLogCode = punch } }));
                Assert.Null(StoredArea(composition));
                Assert.True(repo.EditFingerAreaCheckPointLogModel(9, new FingerAreaCheckPointLogModel { FingerAreaCheckPointLogCode = punch, FingerAreaCode = unnamed }));
                // Setting the area again and then clearing it through the single-model edit also
                // leaves a null area.
                Assert.True(repo.EditFingerAreaCheckPointLogModel(9, new FingerAreaCheckPointLogModel { FingerAreaCheckPointLogCode = punch }));
                Assert.Null(StoredArea(composition));
                // Two rows come only from the two edits that set an area; neither clearing edit
                // added one.
                Assert.Equal(2, PayrollRows().Count);
            }
        }
    }
}
