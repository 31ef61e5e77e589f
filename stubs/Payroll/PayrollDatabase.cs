// Stand-in for the payroll system's database (ConnectionManager.PayrollConnectionString): only the
// TimeCheckInOutPureData table of raw punches, which the data layer writes, on SQLite.
using System;
using Microsoft.Data.Sqlite;

namespace Payroll
{
    public static class PayrollDatabase
    {
        public static void Create(string connectionString)
        {
            using (var connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "CREATE TABLE IF NOT EXISTS TimeCheckInOutPureData (EmployeeCode INTEGER, MyDate TEXT, CHECKTIMEText TEXT, MyTime TEXT, MachineNumber TEXT, InOut TEXT, AddBy TEXT, MDT TEXT)";
                    command.ExecuteNonQuery();
                }
            }
        }
    }

    /// <summary>
    /// A punch as payroll holds it.
    /// </summary>
    public class TimeCheckInOutPureData
    {
        public int EmployeeCode { get; set; }

        public DateTime MyDate { get; set; }

        public string CHECKTIMEText { get; set; }

        public string MyTime { get; set; }

        public string MachineNumber { get; set; }

        public string InOut { get; set; }

        public string AddBy { get; set; }

        public DateTime MDT { get; set; }
    }
}
