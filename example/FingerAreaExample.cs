/*
 * Seeds two finger areas with square outlines and two GPS punches that belong to no area. One
 * punch is put in an area through the single-item edit and the other through the list edit. The
 * code then prints the areas, the punches as saved and the rows in the payroll database. The areas
 * and punches are saved before anything else, because the corner points and both edits use the
 * codes that this save generates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.FingerAreas;
using DAL.Workflow.Models;
using DALTATO.Dapper;
using Payroll;

namespace Example
{
    /// <summary>
    /// J8: GPS punches taken outside any area are put in an area, one alone and one in a list, and
    /// each is copied to payroll with the area's short name. The other finger-area jobs (J7, J9 to
    /// J11) open SqlConnection themselves and need a real SQL Server.
    /// </summary>
    public static class FingerAreaExample
    {
        public static void Run(Composition composition)
        {
            Console.WriteLine("== J8 check-point punches and their copy to payroll");
            var office = new FingerArea { Name = "Head office", Arabic_Name = "المقر الرئيسي", ShortName = "HQ", IsVisible = true };
            var site = new FingerArea { Name = "Tower site", Arabic_Name = "موقع البرج", ShortName = "TWR", IsVisible = true };
            // Employee 101's punch has direction 0 and lies at the office's centre to four decimal
            // places. Employee 102's punch has direction 1 and lies at the tower site's centre in
            // the same way.
            var punchIn = Punch(101, 0, new DateTime(2026, 3, 1, 7, 58, 12), 24.71362, 46.67531);
            var punchOut = Punch(102, 1, new DateTime(2026, 3, 1, 17, 2, 40), 24.77431, 46.73862);
            using (var context = composition.NewContext())
            {
                context.FingerAreas.AddRange(office, site);
                context.FingerAreaCheckPointLogs.AddRange(punchIn, punchOut);
                // This first save fills in both areas' FingerAreaCode and the punches' codes. The
                // Corners calls and the edit models below read those values.
                context.SaveChanges();
                context.FingerAreaPoints.AddRange(Corners(office.FingerAreaCode, 24.7136, 46.6753));
                context.FingerAreaPoints.AddRange(Corners(site.FingerAreaCode, 24.7743, 46.7386));
                context.SaveChanges();
                foreach (var area in context.FingerAreas.ToList())
                    Console.WriteLine($"area {area.FingerAreaCode} {area.Name} ({area.Arabic_Name}) short name {area.ShortName}, {context.FingerAreaPoints.Count(p => p.FingerAreaCode == area.FingerAreaCode)} points");
            }
            using (var unitOfWork = composition.NewUnitOfWork())
            {
                // The edit model carries only the punch's code and the chosen area code. Both
                // edits pass the same first argument, 7.
                var alone = unitOfWork.FingerAreaRepo.EditFingerAreaCheckPointLogModel(7, new FingerAreaCheckPointLogModel { FingerAreaCheckPointLogCode = punchIn.FingerAreaCheckPointLogCode, FingerAreaCode = office.FingerAreaCode });
                Console.WriteLine($"punch {punchIn.FingerAreaCheckPointLogCode} put in {office.Name} alone: {alone}");
                var inList = unitOfWork.FingerAreaRepo.EditFingerAreaCheckPointLogList(7, new List<FingerAreaCheckPointLogModel> { new FingerAreaCheckPointLogModel { FingerAreaCheckPointLogCode = punchOut.FingerAreaCheckPointLogCode, FingerAreaCode = site.FingerAreaCode } });
                Console.WriteLine($"punch {punchOut.FingerAreaCheckPointLogCode} put in {site.Name} in a list: {inList}");
            }
            // A fresh context reads the punches back, so the output shows what the edits stored
            // and not the objects the first context was tracking.
            using (var context = composition.NewContext())
                foreach (var punch in context.FingerAreaCheckPointLogs.ToList())
                    Console.WriteLine($"  punch {punch.FingerAreaCheckPointLogCode}: employee {punch.EmployeeCode} direction {punch.DirectionType} at {punch.CheckDateTime:yyyy-MM-dd HH:mm:ss} area {punch.FingerAreaCode} modified by {punch.ModifiedBy} on {punch.ModificationDate:yyyy-MM-dd}");
            Console.WriteLine("rows copied to payroll:");
            // The payroll rows are read with a plain SQL query through Dapper on the payroll
            // connection string, outside the workflow context.
            foreach (var row in DapperDataLayer.Query<TimeCheckInOutPureData>(ConnectionManager.PayrollConnectionString, "SELECT * FROM TimeCheckInOutPureData"))
                Console.WriteLine($"  employee {row.EmployeeCode} date {row.MyDate:yyyy-MM-dd} time {row.MyTime} text {row.CHECKTIMEText} machine {row.MachineNumber} in/out {row.InOut} by {row.AddBy}");
        }

        private static FingerAreaCheckPointLog Punch(int employeeCode, int directionType, DateTime checkDateTime, double latitude, double longitude)
        {
            // The device identifier differs only by the last digit of the employee code (101 % 10
            // = 1, 102 % 10 = 2). The creator is the employee, and the creation time equals the
            // check time.
            return new FingerAreaCheckPointLog { EmployeeCode = employeeCode, DirectionType = directionType, CheckDateTime = checkDateTime, DeviceMacAddress = "3C:5A:B4:0" + employeeCode % 10 + ":11:20", Latitude = latitude, Longitude = longitude, CheckPointURL = $"https://maps.google.com/?q={latitude},{longitude}", CreatedBy = employeeCode, CreationDate = checkDateTime };
        }

        /// <summary>
        /// The four corners of a square of about 200 m around a centre.
        /// </summary>
        private static IEnumerable<FingerAreaPoint> Corners(int fingerAreaCode, double latitude, double longitude)
        {
            // The signs (1,1), (1,-1), (-1,-1), (-1,1) move 0.001 degrees north or south and east
            // or west, in the order NE, NW, SW, SE. At these latitudes a step is about 111 m
            // north-south and about 101 m east-west.
            foreach (var (north, east) in new[] { (1, 1), (1, -1), (-1, -1), (-1, 1) })
                yield return new FingerAreaPoint { FingerAreaCode = fingerAreaCode, Latitude = latitude + north * 0.001, Longitude = longitude + east * 0.001 };
        }
    }
}
