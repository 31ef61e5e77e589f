// Stand-in for the maker's DALTATO.Dapper library: runs the given SQL with Dapper on a SQLite
// connection (the stand-in for SQL Server), with the SQL Server built-ins that the given SQL calls
// defined as SQLite functions, and columns such as Arabic_Name matched to properties such as ArabicName.
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Microsoft.Data.Sqlite;

namespace DALTATO.Dapper
{
    public static class DapperDataLayer
    {
        static DapperDataLayer()
        {
            // A column such as Arabic_Name fills an entity property mapped to it as ArabicName.
            DefaultTypeMap.MatchNamesWithUnderscores = true;
        }

        public static List<T> Query<T>(string connectionString, string sql, Dictionary<string, object> parameters = null)
        {
            using (var connection = Open(connectionString))
                return connection.Query<T>(sql, parameters).ToList();
        }

        public static int Execute(string connectionString, string sql, Dictionary<string, object> parameters = null)
        {
            using (var connection = Open(connectionString))
                return connection.Execute(sql, parameters);
        }

        private static SqliteConnection Open(string connectionString)
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            connection.CreateFunction("GETDATE", () => DateTime.Now);
            return connection;
        }
    }
}
