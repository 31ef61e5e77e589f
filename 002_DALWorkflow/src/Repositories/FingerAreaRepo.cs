/*
 * Reads and writes finger-area data in SQL Server through Dapper: regions and areas with their
 * polygon points, area projects and units, GPS check-point punches, mobile device registrations,
 * and project log-in records with their tasks. Many methods open their own SqlConnection on the
 * branch connection string, build the SQL text with values put into it, and map the rows to
 * models. When a punch gets an area, it is also copied as a row into TimeCheckInOutPureData on the
 * payroll connection, and the area's ShortName becomes MachineNumber ("0" when no name is found).
 * Project logs link to punches through LoginId and LogoutId: a FingerAreaLogs row is created for a
 * log-in punch, UpdateFingerAreaLogout closes it, and the log-in readers only look at rows whose
 * LogoutId is still null. Many methods catch every exception and return a default (false, null, 0
 * or an empty list) instead of throwing.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using Dapper;
using DALTATO.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DALTATO.ExtensionMethods;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// The injected WorkflowContext is used only for disposal; every query in this class goes
    /// through ConnectionManager's connection strings, either on a new SqlConnection or through
    /// DapperDataLayer.
    /// </summary>
    public class FingerAreaRepo : IFingerAreaRepo
    {
        /// <summary>
        /// Set to null once disposed, which is how Dispose(bool) knows the context has already been
        /// released.
        /// </summary>
        private WorkflowContext _context;
        public FingerAreaRepo(WorkflowContext context)
        {
            _context = context;
        }
        /// <summary>
        /// Standard dispose pattern: the real work is in Dispose(true), and suppressing
        /// finalization is harmless when no finalizer is declared.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does nothing when called with false or after a first dispose, so calling Dispose twice
        /// does not dispose the context twice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }

        /// <summary>
        /// Loads every region, then runs one point query per region on the same connection, so 3
        /// regions cost 4 queries. A region with no points ends up with an empty list.
        /// </summary>
        public List<FingerAreaRegionModel> GetFingerAreaRegion()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                string sql = $@"SELECT * FROM [dbo].[FingerAreaRegion] ";
                List<FingerAreaRegionModel> queryResult = conn.Query<FingerAreaRegionModel>(sql).ToList();
                queryResult.ForEach(fingerRegion =>
                {
                    // The region query has already run at this point, so reusing the sql variable
                    // inside the lambda does not affect it; each pass overwrites it with that
                    // region's point query.
                    sql = $"SELECT * FROM [dbo].[FingerAreaRegionPoint] WHERE FingerAreaRegionCode = {fingerRegion.FingerAreaRegionCode}";

                    fingerRegion.FingerAreaRegionPoints = conn.Query<FingerAreaRegionPointModel>(sql)
                    .ToList();
                });


                // ToList copies the list but keeps the same region objects, which already have
                // their points attached.
                return queryResult.ToList();
            }
        }

        /// <summary>
        /// Only visible areas of the given region are returned, each with its points loaded by a
        /// separate query; an unknown region code gives an empty list and runs no point queries.
        /// </summary>
        public List<FingerAreaModel> GetFingerAreaByRegion(int fingerAreaRegionCode)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                string sql = $"SELECT * FROM [dbo].[FingerArea] WHERE IsVisible=1 and FingerAreaRegionCode={fingerAreaRegionCode}";
                List<FingerAreaModel> queryResult = conn.Query<FingerAreaModel>(sql).ToList();
                queryResult.ForEach(fingerArea =>
                {
                    sql = $"SELECT * FROM [dbo].[FingerAreaPoint] WHERE FingerAreaCode = {fingerArea.FingerAreaCode}";

                    fingerArea.FingerAreaPoints = conn.Query<FingerAreaPointModel>(sql)
                    .ToList();
                });

            

                return queryResult.ToList();
            }
        }

        /// <summary>
        /// Unlike GetFingerArea, this uses one joined query, so it makes a single round trip, but
        /// the inner join leaves out visible areas that have no points.
        /// </summary>
        public List<FingerAreaModel> GetFingerAreaWithPointLst()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                // The connection is opened here and closed when the using block disposes it.
                conn.Open();

                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT fa.*, fap.* ");
                sb.Append(" FROM [dbo].[FingerArea] fa ");
                sb.Append(" Inner JOIN [dbo].[FingerAreaPoint] fap ON fa.FingerAreaCode = fap.FingerAreaCode ");
                sb.Append(" WHERE fa.IsVisible = 1 ");

                List<FingerAreaModel> fingerAreaLst = new List<FingerAreaModel>();

                // Dapper multi-mapping splits each joined row at the FingerAreaPointCode column:
                // the columns before it fill a FingerAreaModel and that column and the ones after
                // it fill a FingerAreaPointModel.
                conn.Query<FingerAreaModel, FingerAreaPointModel, FingerAreaModel>(sb.ToString(), (fingerArea, fingerAreaPoint) =>
                {
                    // Dapper builds a new FingerAreaModel for every row, so only the first
                    // instance for each area code is kept and later rows only add their point to
                    // it. For rows (A,p1), (A,p2), (B,p3) the result is two areas: A with p1 and
                    // p2, and B with p3.
                    if (!fingerAreaLst.Any(x => x.FingerAreaCode == fingerArea.FingerAreaCode))
                    {
                        // Needs FingerAreaPoints to already be a list on a newly mapped model,
                        // because nothing here creates it.
                        fingerArea.FingerAreaPoints.Add(fingerAreaPoint);
                        fingerAreaLst.Add(fingerArea);
                    }
                    else
                    {
                        fingerArea = fingerAreaLst.FirstOrDefault(x => x.FingerAreaCode == fingerArea.FingerAreaCode);

                        fingerArea.FingerAreaPoints.Add(fingerAreaPoint);
                    }

                    // The sequence that Query builds from these return values is discarded;
                    // fingerAreaLst is the result.
                    return fingerArea;
                }, splitOn: "FingerAreaPointCode");

                return fingerAreaLst;
            }
        }

        /// <summary>
        /// Every visible area with its points, at the cost of one point query per area; areas
        /// without points keep an empty list instead of being dropped as they are by the joined
        /// version.
        /// </summary>
        public List<FingerAreaModel> GetFingerArea()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                string sql = $"SELECT * FROM [dbo].[FingerArea] WHERE IsVisible=1";
                List<FingerAreaModel> queryResult = conn.Query<FingerAreaModel>(sql).ToList();

                queryResult.ForEach(fingerArea =>
                {
                    sql = $"SELECT * FROM [dbo].[FingerAreaPoint] WHERE FingerAreaCode = {fingerArea.FingerAreaCode}";

                    fingerArea.FingerAreaPoints = conn.Query<FingerAreaPointModel>(sql)
                    .ToList();
                });


                return queryResult.ToList();
            }
        }

        /// <summary>
        /// Returns null if the area is missing or hidden; its projects are then not filled.
        /// </summary>
        public FingerAreaModel GetFingerAreaWithProjects(int fingerAreaCode)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                // Only the code and the two names are selected, so the other properties of the
                // returned model keep their default values.
                string sql = $"SELECT  [FingerAreaCode], [Arabic_Name],[Name] FROM [dbo].[FingerArea] WHERE IsVisible=1 and  FingerAreaCode={fingerAreaCode} ";
                FingerAreaModel fingerarea = conn.Query<FingerAreaModel>(sql).FirstOrDefault();

                StringBuilder sb = new StringBuilder();
                // Each name is joined to ProjectCode with a dash, so a project named "Tower" with
                // code "P12" comes back as "Tower-P12".
                sb.Append("SELECT FingerAreaProjects.FingerAreaProjectsCode,ArabicName+'-'+FingerAreaProjects.ProjectCode as	ArabicName,Name+'-'+FingerAreaProjects.ProjectCode	Name ");
                // Projects are reached through FingerAreaProjectDetail, and inactive ones
                // (IsActive other than 1) are left out.
                sb.Append($" FROM [dbo].[FingerAreaProjects] inner join FingerAreaProjectDetail on FingerAreaProjectDetail.FingerAreaProjectsCode=FingerAreaProjects.FingerAreaProjectsCode WHERE  IsActive=1 and FingerAreaProjectDetail.FingerAreaCode = {fingerAreaCode}");


                // With a null-conditional assignment the right side is only evaluated when
                // fingerarea is not null, so the project query is skipped for a missing or hidden
                // area.
                fingerarea?.FingerAreaProjects = conn.Query<FingerAreaProjectModel>(sb.ToString()).ToList();

                return fingerarea;
            }
        }

        /// <summary>
        /// Codes are joined into an IN list, so [3,7] becomes "IN (3,7)". An empty list has no
        /// units.
        /// </summary>
        public List<FingerAreaUnitModel> GetFingerAreaUnitByProjects(List<int> lstProjectCode)
        {
            if (lstProjectCode.Count == 0)
                return new List<FingerAreaUnitModel>();
            var projectCodes = string.Join(",", lstProjectCode);
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                string sql = "SELECT * FROM FingerAreaUnits WHERE FingerAreaProjectCode in (" + projectCodes + ")";
                return conn.Query<FingerAreaUnitModel>(sql).ToList();
            }
        }

        /// <summary>
        /// Units of a single project; an unknown project code gives an empty list.
        /// </summary>
        public List<FingerAreaUnitModel> GetFingerAreaUnitByProjectCode(int fingerAreaProjectCode)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                string sql = $"SELECT * FROM FingerAreaUnits WHERE FingerAreaProjectCode = {fingerAreaProjectCode} ";
                return conn.Query<FingerAreaUnitModel>(sql).ToList();
            }
        }

        /// <summary>
        /// Applies each punch's new area: every item updates its row's area and modification stamp,
        /// and an item that ends up with an area is also copied to payroll. There is no
        /// transaction, so if an item fails, the earlier items stay saved and the method returns
        /// false.
        /// </summary>
        public bool EditFingerAreaCheckPointLogList(int actionBy, List<FingerAreaCheckPointLogModel> model)
        {
            try
            {
                // All area codes and short names are loaded once, so the loop below needs no
                // lookup query per item.
                List<FingerAreaModel> fingerAreaLst = DapperDataLayer.Query<FingerAreaModel>(ConnectionManager.BranchConnectionString, "SELECT FingerAreaCode, ShortName FROM FingerArea").ToList();

                foreach (var item in model)
                {
                    // Null when the item has no area or its code is not in FingerArea; the payroll
                    // row then gets MachineNumber "0".
                    var shortName = fingerAreaLst.FirstOrDefault(f => f.FingerAreaCode == item.FingerAreaCode)?.ShortName;
                    // FingerAreaCode is passed as a parameter, so a null value writes NULL and
                    // clears the punch's area.
                    string sql = $"UPDATE FingerAreaCheckPointLogs set FingerAreaCode= @FingerAreaCode,ModifiedBy={actionBy},ModificationDate=GETDATE() WHERE FingerAreaCheckPointLogCode= {item.FingerAreaCheckPointLogCode} ";
                    var result = DapperDataLayer.Execute(ConnectionManager.BranchConnectionString, sql, new Dictionary<string, object> { { "FingerAreaCode", item.FingerAreaCode } });

                    // A log code that matches no row updates 0 rows, and that item is skipped with
                    // no payroll copy and no error.
                    if (result == 1)
                    {
                        if (item.FingerAreaCode != null)
                        {
                            // The stored row is read back so that EmployeeCode, CheckDateTime and
                            // DirectionType come from the database rather than from the item that
                            // was passed in.
                            sql = $"SELECT * FROM FingerAreaCheckPointLogs WHERE FingerAreaCheckPointLogCode= {item.FingerAreaCheckPointLogCode} ";
                            var checkPortData = DapperDataLayer.Query<FingerAreaCheckPointLogModel>(ConnectionManager.BranchConnectionString, sql)
                                .FirstOrDefault();

                            string querySql = "INSERT INTO TimeCheckInOutPureData(EmployeeCode,MyDate,CHECKTIMEText,MyTime,MachineNumber,InOut,AddBy,MDT) VALUES (@EmployeeCode,@MyDate,@CHECKTIMEText,@MyTime,@MachineNumber,@InOut,@AddBy,@MDT)";
                            // CHECKTIMEText is day, month, year then a 24-hour time, and MyTime is
                            // only the time, such as "14:05:09". In a custom format "/" is
                            // replaced by the current culture's date separator.
                            var parameters = new Dictionary<string, object>() {
                            {"EmployeeCode", checkPortData.EmployeeCode },
                            { "MyDate", checkPortData.CheckDateTime.Date },
                                {"CHECKTIMEText", checkPortData.CheckDateTime.ToString("dd/MM/yyyy HH:mm:ss") },
                            { "MyTime", checkPortData.CheckDateTime.ToString("HH:mm:ss") },
                                {"MachineNumber", shortName ?? "0"},
                            {"InOut", checkPortData.DirectionType.ToString() },
                            {"AddBy", "GPS"},
                            {"MDT", DateTime.Now},
                            };

                            // This write goes to the payroll database; if it throws, the branch
                            // update above stays in place and the method returns false.
                            DapperDataLayer.Execute(ConnectionManager.PayrollConnectionString,
                                                    querySql, parameters);

                        }

                    }

                }



                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Single-punch version of the list method. Here only FingerAreaCode is updated; ModifiedBy
        /// and ModificationDate are left as they were.
        /// </summary>
        public bool EditFingerAreaCheckPointLogModel(int actionBy, FingerAreaCheckPointLogModel model)
        {
            try
            {
                // The short name is looked up before the update. A null FingerAreaCode matches no
                // area and clears the log's area.
                var areaParameter = new Dictionary<string, object> { { "FingerAreaCode", model.FingerAreaCode } };
                var shortName = DapperDataLayer.Query<string>(ConnectionManager.BranchConnectionString, "select ShortName from FingerArea where FingerAreaCode=@FingerAreaCode", areaParameter).FirstOrDefault();

                string sql = $"UPDATE FingerAreaCheckPointLogs set FingerAreaCode= @FingerAreaCode  WHERE FingerAreaCheckPointLogCode= {model.FingerAreaCheckPointLogCode} ";
                var result = DapperDataLayer.Execute(ConnectionManager.BranchConnectionString, sql, areaParameter);

                // Only a punch whose update touched exactly one row gets a payroll copy.
                if (result == 1)
                {
                    if (model.FingerAreaCode != null)
                    {
                        sql = $"SELECT * FROM FingerAreaCheckPointLogs WHERE FingerAreaCheckPointLogCode= {model.FingerAreaCheckPointLogCode} ";
                        // model is replaced by the stored row; if that row cannot be read, the
                        // null causes an exception, which the catch below turns into false.
                        model = DapperDataLayer.Query<FingerAreaCheckPointLogModel>(ConnectionManager.BranchConnectionString, sql)
                                                 .FirstOrDefault();

                        string querySql = "INSERT INTO TimeCheckInOutPureData(EmployeeCode,MyDate,CHECKTIMEText,MyTime,MachineNumber,InOut,AddBy,MDT) VALUES (@EmployeeCode,@MyDate,@CHECKTIMEText,@MyTime,@MachineNumber,@InOut,@AddBy,@MDT)";
                        var parameters = new Dictionary<string, object>() {
                            {"EmployeeCode", model.EmployeeCode },
                            { "MyDate", model.CheckDateTime.Date },
                                {"CHECKTIMEText", model.CheckDateTime.ToString("dd/MM/yyyy HH:mm:ss") },
                            { "MyTime", model.CheckDateTime.ToString("HH:mm:ss") },
                                {"MachineNumber", shortName ?? "0"},
                            {"InOut", model.DirectionType.ToString() },
                            {"AddBy", "GPS"},
                            {"MDT", DateTime.Now},
                            };

                        DapperDataLayer.Execute(ConnectionManager.PayrollConnectionString,
                                                querySql, parameters);

                    }

                }



                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The INSERT has no column list, so the order of the values has to match the column order
        /// of FingerAreaCheckPointLogs. Parameters are bound by name, so the order of the
        /// dictionary entries does not matter. SCOPE_IDENTITY returns the new log code.
        /// </summary>
        public int AddFingerAreaCheckPointLogModel(FingerAreaCheckPointLogModel model, int actionBy)
        {
            var result = DapperDataLayer.Query<int>(ConnectionManager.BranchConnectionString,
                @"INSERT INTO FingerAreaCheckPointLogs VALUES (@EmployeeCode,@DirectionType,@CheckDateTime,@DeviceMacAddress,@FingerAreaCode,@Latitude,@Longitude,@IsCheckPointInPolygon,@CheckPointURL,@CreatedBy,@CreationDate,@ModificationDate,@ModifiedBy); select SCOPE_IDENTITY() as INT;",
                new Dictionary<string, object>() { { "EmployeeCode", model.EmployeeCode }, { "DirectionType", model.DirectionType },
                    { "CheckDateTime", model.CheckDateTime }, { "DeviceMacAddress", model.DeviceMacAddress }, { "FingerAreaCode", model.FingerAreaCode },
                    { "Longitude", model.Longitude }, { "Latitude",model.Latitude },
                    { "IsCheckPointInPolygon", model.IsCheckPointInPolygon },{ "CheckPointURL", model.CheckPointURL },
                    {"CreatedBy",actionBy },{"CreationDate",DateTime.Now },{"ModificationDate",model.ModificationDate},
                    {"ModifiedBy",model.ModifiedBy}});
            // The payroll copy is attempted only after the insert has returned an id.
            if (result != null && result.Count > 0)
            {
                // Punches recorded outside every area (null FingerAreaCode) are stored but not
                // copied to payroll.
                if (model.FingerAreaCode != null)
                {
                    var shortName = DapperDataLayer.Query<string>(ConnectionManager.BranchConnectionString, $"select ShortName from FingerArea where FingerAreaCode={model.FingerAreaCode}").FirstOrDefault();
                    // A failed payroll insert is ignored here; the punch row already exists and
                    // its id is still returned.
                    try
                    {
                        string querySql = "INSERT INTO TimeCheckInOutPureData(EmployeeCode,MyDate,CHECKTIMEText,MyTime,MachineNumber,InOut,AddBy,MDT) VALUES (@EmployeeCode,@MyDate,@CHECKTIMEText,@MyTime,@MachineNumber,@InOut,@AddBy,@MDT)";
                        var parameters = new Dictionary<string, object>() {
                            {"EmployeeCode", model.EmployeeCode },
                            { "MyDate", model.CheckDateTime.Date },
                                {"CHECKTIMEText", model.CheckDateTime.ToString("dd/MM/yyyy HH:mm:ss") },
                            { "MyTime", model.CheckDateTime.ToString("HH:mm:ss") },
                                {"MachineNumber", shortName ?? "0"},
                            {"InOut", model.DirectionType.ToString() },
                            {"AddBy", "GPS"},
                            {"MDT", DateTime.Now},
                            };

                        DapperDataLayer.Execute(ConnectionManager.PayrollConnectionString,
                                                querySql, parameters);

                    }
                    catch (Exception)
                    {
                    }
                }

            }

            // The new punch's identity value, or 0 when the query returned no rows.
            return result.FirstOrDefault();
        }

        /// <summary>
        /// The first device row for the user, or null when there is none or the query fails.
        /// </summary>
        public MobileDeviceModel GetMobileDeviceBySecurityUserCode(int securityUserCode)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Select * ");
                    sb.Append($"from MobileDevices where SecurityUserCode= {securityUserCode}");

                    return conn.Query<MobileDeviceModel>(sb.ToString()).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A null deviceId is searched for as an empty string. Any query error is reported as
        /// false, the same as when no device is found.
        /// </summary>
        public bool MobileDeviceIsExist(string deviceId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Select count(DeviceId)  ");
                    sb.Append("from MobileDevices where DeviceId= @DeviceId");

                    return conn.Query<int>(sb.ToString(), new { DeviceId = deviceId ?? string.Empty }).FirstOrDefault() > 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 0 both when no device matches and when the query fails, so the caller cannot
        /// tell those cases apart from each other.
        /// </summary>
        public int MobileDeviceSecuirtyUserCode(string deviceId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Select SecurityUserCode  ");
                    sb.Append("from MobileDevices where DeviceId= @DeviceId");

                    return conn.Query<int>(sb.ToString(), new { DeviceId = deviceId ?? string.Empty }).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Errors are swallowed, so a failed insert looks the same to the caller as a successful
        /// one.
        /// </summary>
        public void SaveMobileDeviceId(MobileDeviceModel mobileDevice)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("INSERT [dbo].[MobileDevices] ( [SecurityUserCode], [DeviceId]) " +
                              "VALUES ( @SecurityUserCode, @DeviceId)");

                    // The parameter name SecurityUserCode comes from the member name; a null
                    // DeviceId is stored as an empty string.
                    conn.Execute(sb.ToString(), new { mobileDevice.SecurityUserCode, DeviceId = mobileDevice.DeviceId ?? string.Empty });

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The areas an employee may punch in: those assigned directly in FingerAreaEmployee, plus
        /// each area whose AreaConditions SQL matches this employee.
        /// </summary>
        public List<int?> EmployeeFingerArea(int employeeCode)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    List<int?> fingerAreaCodeLst = new List<int?>();
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append("Select FingerAreaCode ");
                    sb1.Append($"from FingerAreaEmployee where EmployeeCode={employeeCode}");

                    fingerAreaCodeLst = conn.Query<int?>(sb1.ToString()).ToList();

                    StringBuilder sb = new StringBuilder();
                    sb.Append("Select FingerAreaCode,AreaConditions ");
                    // Only areas that have a non-empty condition are tested.
                    sb.Append("from FingerArea where AreaConditions Is not null and AreaConditions!=''");

                    // Areas already assigned directly are skipped, so they are neither tested
                    // again nor added twice.
                    foreach (var finger in conn.Query<FingerAreaModel>(sb.ToString()).ToList().
                        Where(x => !fingerAreaCodeLst.Contains(x.FingerAreaCode)).ToList())
                    {
                        StringBuilder sbIn = new StringBuilder();
                        sbIn.Append($"select Count(*) from Employees where EmployeeCode={employeeCode}  ");
                        // The condition text is appended after the WHERE clause, so it has to
                        // begin with a connector. For example "AND SectionCode = 5" gives "select
                        // Count(*) from Employees where EmployeeCode=12 AND SectionCode = 5".
                        sbIn.Append($" {finger.AreaConditions} ");

                        // A condition that is not valid SQL matches no one and leaves the other
                        // areas in place.
                        try
                        {
                            if (conn.Query<int>(sbIn.ToString()).FirstOrDefault() > 0)
                            {
                                fingerAreaCodeLst.Add(finger.FingerAreaCode);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    return fingerAreaCodeLst;
                }
            }
            catch (Exception)
            {

            }
            // If the first query or the connection fails, even the directly assigned areas are
            // lost and an empty list comes back.
            return new List<int?>();
        }

        /// <summary>
        /// Punches that have an area, with the area, the optional cost center and employee details,
        /// narrowed by whichever filters are given. Section and department are sent as parameters;
        /// the other filters are written into the SQL text.
        /// </summary>
        public List<EmployeeFingerAreaPointgModel> GetEmployeeFingerAreaPoint(int? employeeCode, string sectionCode, DateTime? srchFromDate
                                                            , DateTime? srchToDate, string srchDepartment, int? srchFingerAreaCode)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT empFingerArea.EmployeeCode,DirectionType,CheckDateTime,DeviceMacAddress,Latitude,Longitude");
                sb.Append(" ,fingerArea.FingerAreaCode,fingerArea.Arabic_Name as FingerAreaNameAr,fingerArea.Name as FingerAreaNameEn");
                sb.Append(" ,CostCenter.CostCenter,CostCenter.Name as CostCenterNameEn,CostCenter.Arabic_Name as CostCenterNameAr");
                sb.Append(" ,emp.Name EmployeeNameEn,emp.Arabic_Name EmployeeNameAr,emp.SectionCode,CheckPointURL");
                sb.Append(" FROM [dbo].[FingerAreaCheckPointLogs] as empFingerArea");
                sb.Append(" inner join FingerArea as fingerArea on fingerArea.FingerAreaCode=empFingerArea.FingerAreaCode");
                // The left join keeps areas that have no cost center, with null cost-center
                // columns.
                sb.Append(" left outer join CostCenter as CostCenter on fingerArea.CostCenter=CostCenter.CostCenter");
                sb.Append(" inner join Employees as emp on emp.EmployeeCode=empFingerArea.EmployeeCode");
                sb.Append(" WHERE empFingerArea.FingerAreaCode is not null");

                if (employeeCode.HasValue)
                {
                    sb.Append($" and emp.EmployeeCode={employeeCode}");
                }
                if (!string.IsNullOrEmpty(sectionCode))
                {
                    sb.Append(" and emp.SectionCode=@SectionCode");
                }
                if (!string.IsNullOrEmpty(srchDepartment))
                {
                    sb.Append(" and emp.DepartmentCode=@DepartmentCode");
                }

                if (srchFingerAreaCode.HasValue)
                {
                    sb.Append($" and fingerArea.FingerAreaCode='{srchFingerAreaCode}'");
                }

                if (srchFromDate.HasValue)
                {
                    // DateTime.MinValue is treated the same as no date, so it adds no filter.
                    if (srchFromDate.Value > DateTime.MinValue)
                    {
                        // CONVERT(DATE, ...) compares only the day, so both bounds include whole
                        // days; using the same day for from and to returns all punches on that
                        // day.
                        sb.Append($" AND CONVERT(DATE, CheckDateTime) >= '{srchFromDate.GetValueOrDefault().ToString("yyyy-MM-dd")}'");
                    }
                }

                if (srchToDate.HasValue)
                {
                    if (srchToDate.Value > DateTime.MinValue)
                    {
                        sb.Append($" AND CONVERT(DATE, CheckDateTime) <= '{srchToDate.GetValueOrDefault().ToString("yyyy-MM-dd")}'");
                    }
                }

                return conn.Query<EmployeeFingerAreaPointgModel>(sb.ToString(), new { SectionCode = sectionCode, DepartmentCode = srchDepartment }).ToList();
            }
        }

        /// <summary>
        /// Returns the same page that GetAllQueryable builds, as a list.
        /// </summary>
        public List<EmployeeFingerAreaPointgModel> GetEmployeeFingerPrintOutSideArea(RequestSearchModel search)
        {
            return GetAllQueryable(search).ToList();
        }

        /// <summary>
        /// One page of punches that have no area (outside every area) from real employees
        /// (EmployeeCode &gt; 0). Each filter is added to both the count query and the page query,
        /// so TotalCount matches the rows the filters select.
        /// </summary>
        public IQueryable<EmployeeFingerAreaPointgModel> GetAllQueryable(RequestSearchModel search)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                int totalCount;
                StringBuilder sbCount = new StringBuilder();
                sbCount.Append("SELECT COUNT(*) FROM [dbo].[FingerAreaCheckPointLogs] AS empFingerArea ");
                sbCount.Append("INNER JOIN Employees AS emp ON emp.EmployeeCode = empFingerArea.EmployeeCode ");
                sbCount.Append("WHERE empFingerArea.FingerAreaCode IS NULL AND empFingerArea.EmployeeCode > 0 ");

                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT empFingerArea.EmployeeCode, empFingerArea.CheckDateTime, FingerAreaCheckPointLogCode, CheckDateTime, Longitude, Latitude, ");
                sb.Append("DeviceMacAddress, emp.Name AS EmployeeNameEn, emp.Arabic_Name AS EmployeeNameAr, CheckPointURL ");
                sb.Append("FROM [dbo].[FingerAreaCheckPointLogs] AS empFingerArea ");
                sb.Append("INNER JOIN Employees AS emp ON emp.EmployeeCode = empFingerArea.EmployeeCode ");
                sb.Append("WHERE empFingerArea.FingerAreaCode IS NULL AND empFingerArea.EmployeeCode > 0 ");

                if (search.SrchEmployeeId != null)
                {
                    // An employee id of 0 or less is treated as no filter.
                    if (search.SrchEmployeeId > 0)
                    {
                        sb.Append($" AND empFingerArea.EmployeeCode = {search.SrchEmployeeId}");
                        sbCount.Append($" AND empFingerArea.EmployeeCode = {search.SrchEmployeeId}");
                    }
                }

                if (search.SrchFromDate.HasValue)
                {
                    if (search.SrchFromDate.Value > DateTime.MinValue)
                    {
                        sb.Append($" AND CONVERT(DATE, empFingerArea.CheckDateTime) >= '{search.SrchFromDate.GetValueOrDefault().ToString("yyyy-MM-dd")}'");
                        sbCount.Append($" AND CONVERT(DATE, empFingerArea.CheckDateTime) >= '{search.SrchFromDate.GetValueOrDefault().ToString("yyyy-MM-dd")}'");
                    }
                }

                if (search.SrchToDate.HasValue)
                {
                    if (search.SrchToDate.Value > DateTime.MinValue)
                    {
                        sb.Append($" AND CONVERT(DATE, empFingerArea.CheckDateTime) <= '{search.SrchToDate.GetValueOrDefault().ToString("yyyy-MM-dd")}'");
                        sbCount.Append($" AND CONVERT(DATE, empFingerArea.CheckDateTime) <= '{search.SrchToDate.GetValueOrDefault().ToString("yyyy-MM-dd")}'");
                    }
                }

                // COUNT(*) always returns exactly one row, which is what QuerySingle requires.
                totalCount = conn.QuerySingle<int>(sbCount.ToString());

                // The page size falls back to 100 when it is not positive. Pages start at 1: page
                // 3 with size 20 skips 40 rows. A page of 0 or less gives a negative OFFSET, which
                // SQL Server rejects.
                var pageSize = search.PagingRequest.PageSize > 0 ? search.PagingRequest.PageSize : 100;
                var skip = (search.PagingRequest.Page - 1) * pageSize;

                // SQL Server needs an ORDER BY before OFFSET/FETCH; ordering by time keeps the
                // pages stable between requests.
                sb.Append($" ORDER BY empFingerArea.CheckDateTime ");
                sb.Append($" OFFSET {skip} ROWS FETCH NEXT {pageSize} ROWS ONLY");

                List<EmployeeFingerAreaPointgModel> requests = conn.Query<EmployeeFingerAreaPointgModel>(sb.ToString()).ToList();
                foreach (var request in requests)
                {
                    // Every row carries the same total so the caller can compute the page count
                    // from any row.
                    request.TotalCount = totalCount;
                }

                // The query has already run; any further LINQ on this IQueryable runs in memory
                // over this single page.
                return requests.AsQueryable();
            }
        }

        /// <summary>
        /// Puts a project and unit on an existing log, then adds its tasks. The update and the
        /// inserts are not in one transaction, and any error returns false after whatever part has
        /// already run.
        /// </summary>
        public bool SaveFingerAreaLogInProjects(FingerAreaLogsModel fingerAreaLogs)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append($"update FingerAreaLogs set FingerAreaProjectsCode={fingerAreaLogs.FingerAreaProjectsCode} ," +
                               $"FingerAreaUnitCode={fingerAreaLogs.FingerAreaUnitCode} where  FingerAreaLogId={fingerAreaLogs.FingerAreaLogId}");

                    // The number of affected rows is not checked, so a log id that does not exist
                    // still goes on to the task inserts.
                    conn.Execute(sb.ToString());

                    if (fingerAreaLogs.FingerAreaLogTasks != null && fingerAreaLogs.FingerAreaLogTasks.Count > 0)
                    {
                        StringBuilder sb1 = new StringBuilder();
                        foreach (var fingerLogTask in fingerAreaLogs.FingerAreaLogTasks)
                        {
                            // T-SQL accepts INSERT statements one after another with no separator,
                            // so one Execute sends all the tasks in a single batch.
                            sb1.Append($"INSERT [dbo].[FingerAreaLogTasks] ( [FingerAreaLogId], [PositionTasksCode]) " +
                                     $"VALUES ( {fingerAreaLogs.FingerAreaLogId}, {fingerLogTask.PositionTasksCode})");
                        }
                        conn.Execute(sb1.ToString());
                    }
                    return true;
                }

            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Open project logs (no LogoutId) with their log-in punch time, project, unit and area
        /// names, optionally for one employee and one day, then each log's tasks. Names are in
        /// Arabic or English depending on the current language.
        /// </summary>
        public List<FingerAreaLogsReturnLogInModel> GetFingerAreaLogInDuringDay(int? employeeCode, DateTime? srchDate)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    // The SQL picks the Arabic names when lang equals 1, so this depends on the
                    // numeric value of Languages.Arabic.
                    int lang = AppConfiguration.CurrentLanguage == Languages.Arabic ? (int)Languages.Arabic : (int)Languages.English;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine($@"SELECT fingerAreaLog.* , fingerAreaCheckPointLog.CheckDateTime ,");
                    sb.AppendLine($" case when {lang} = 1 then project.ArabicName +'-'+project.ProjectCode else project.Name+'-'+project.ProjectCode  end as ProjectName, ");
                    sb.AppendLine($"Unit.UnitCode,Unit.UnitNumber ");
                    sb.AppendLine($" ,  case when {lang} = 1 then FingerArea.Arabic_Name  else FingerArea.Name  end as FingerAreaName ");
                    sb.AppendLine($"FROM FingerAreaLogs AS fingerAreaLog ");
                    sb.AppendLine("LEFT JOIN FingerAreaCheckPointLogs AS fingerAreaCheckPointLog ON fingerAreaLog.LoginId = fingerAreaCheckPointLog.FingerAreaCheckPointLogCode");
                    sb.AppendLine("join FingerAreaProjects As project on fingerAreaLog.FingerAreaProjectsCode=project.FingerAreaProjectsCode");
                    sb.AppendLine("join FingerAreaUnits As Unit on fingerAreaLog.FingerAreaUnitCode=Unit.FingerAreaUnitCode");

                    // Because this inner join uses the punch's FingerAreaCode, a log is returned
                    // only when its punch exists and has an area.
                    sb.AppendLine("  inner join FingerArea As FingerArea on fingerAreaCheckPointLog.FingerAreaCode=FingerArea.FingerAreaCode ");

                    sb.AppendLine($"WHERE fingerAreaLog.LogoutId IS NULL");
                    if (employeeCode.HasValue)
                    {
                        sb.AppendLine($"AND fingerAreaCheckPointLog.EmployeeCode= {employeeCode}");
                    }

                    if (srchDate.HasValue)
                    {
                        if (srchDate.Value > DateTime.MinValue)
                        {
                            // Only the date part is compared, so the day given matches every punch
                            // time on that day.
                            sb.Append($" AND CONVERT(DATE, fingerAreaCheckPointLog.CheckDateTime) = '{srchDate.GetValueOrDefault().ToString("yyyy-MM-dd")}'");
                        }
                    }
                    List<FingerAreaLogsReturnLogInModel> lst = conn.Query<FingerAreaLogsReturnLogInModel>(sb.ToString()).ToList();
                    if (lst != null && lst.Count > 0)
                    {
                        foreach (var item in lst)
                        {
                            StringBuilder sb1 = new StringBuilder();
                            sb1.AppendLine("SELECT fingerAreaLog.*,");
                            sb1.AppendLine($"case when {lang} = 1 then positionTasks.TaskArabicName else positionTasks.TaskName  end as PositionTasksName");

                            sb1.AppendLine("FROM [dbo].FingerAreaLogTasks As fingerAreaLog");
                            sb1.AppendLine("LEFT JOIN PositionTasks positionTasks on fingerAreaLog.PositionTasksCode= positionTasks.PositionTasksCode");
                            sb1.AppendLine($"where FingerAreaLogId={item.FingerAreaLogId}");
                            // One task query per log, so n open logs cost n + 1 queries.
                            item.FingerAreaLogTasks = conn.Query<FingerAreaLogTasksReturnLogInModel>(sb1.ToString()).ToList();
                        }
                    }
                    return lst;
                }
            }
            catch (Exception)
            {
            }
            // Null means the query failed; an empty list means no open logs were found.
            return null;
        }

        /// <summary>
        /// True when the employee has an open log whose log-in punch has DirectionType 0 on the
        /// given day. A query error is reported as false.
        /// </summary>
        public bool IsEmpHaveFingerPrintInNotClosed(int employeeCode, DateTime srchDate)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(" SELECT  count(*)  ");
                sb.AppendLine(" FROM FingerAreaLogs AS fingerAreaLog ");
                sb.AppendLine(" LEFT JOIN FingerAreaCheckPointLogs AS fingerAreaCheckPointLog ON fingerAreaLog.LoginId = fingerAreaCheckPointLog.FingerAreaCheckPointLogCode");
                // Filtering on the punch's columns drops logs with no matching punch, so the left
                // join works like an inner join here.
                sb.AppendLine($" WHERE fingerAreaLog.LogoutId IS NULL AND fingerAreaCheckPointLog.DirectionType=0");
                sb.AppendLine($" AND fingerAreaCheckPointLog.EmployeeCode= {employeeCode}");
                sb.AppendLine($" AND CONVERT(DATE, fingerAreaCheckPointLog.CheckDateTime) = '{srchDate.ToString("yyyy-MM-dd")}'");
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    return conn.Query<int>(sb.ToString()).FirstOrDefault() > 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates an open log for a log-in punch and returns its new id, or null on any error.
        /// </summary>
        public int? AddFingerAreaProjectLogIn(int loginId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("INSERT [dbo].[FingerAreaLogs] ( [LoginId]) " +
                              $"VALUES ( {loginId}) ;select SCOPE_IDENTITY()AS INT;");

                    // The INSERT returns no result set, so the scalar read is the SCOPE_IDENTITY
                    // value from the SELECT after it.
                    return conn.ExecuteScalar<int>(sb.ToString());
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Closes a log by setting its log-out punch; false when no row matched or on any error.
        /// </summary>
        public bool UpdateFingerAreaLogout(int fingerAreaLogId, int logoutId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append($"update FingerAreaLogs set LogoutId={logoutId} where  FingerAreaLogId={fingerAreaLogId}");

                    return conn.Execute(sb.ToString()) > 0;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Follows a log to its log-in punch and returns that punch's area code: two lookups on one
        /// connection.
        /// </summary>
        public int? GetFingerAreaCode(int fingerAreaLogId)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append($"SELECT LoginId FROM FingerAreaLogs where FingerAreaLogId={fingerAreaLogId}");

                    // When no log matches, ExecuteScalar<int> gives 0, and the second lookup then
                    // finds nothing and returns null, as it does for a log-in punch with no area.
                    int fingerAreaCheckPointLogId = conn.ExecuteScalar<int>(sb.ToString());

                    StringBuilder sb1 = new StringBuilder();

                    sb1.Append($"SELECT FingerAreaCode FROM FingerAreaCheckPointLogs where FingerAreaCheckPointLogCode={fingerAreaCheckPointLogId}");

                    return conn.ExecuteScalar<int?>(sb1.ToString());
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Adds the direct area assignment that EmployeeFingerArea reads; returns the new identity,
        /// or null on any error.
        /// </summary>
        public int? AddEmployeeToFingerArea(int EmployeeCode, int FingerAreaCode)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("INSERT [dbo].[FingerAreaEmployee] ( [EmployeeCode] , [FingerAreaCode]) " +
                              $"VALUES ( {EmployeeCode}, {FingerAreaCode}) ;select SCOPE_IDENTITY()AS INT;");

                    return conn.ExecuteScalar<int>(sb.ToString());
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Sets the area on a punch, copies it to payroll as InOut 0, then opens a project log with
        /// its tasks. There is no transaction across the two databases, and an error stops it
        /// partway through and reaches the caller.
        /// </summary>
        public void updateFingerReaCodeInFingerAreaCheckPointLogs(FingerAreaCustomeDataModel model)
        {

            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    // The short name is read before the update, and unlike the parameterized
                    // lookups this one puts the area code directly into the SQL text.
                    var shortName = DapperDataLayer.Query<string>(ConnectionManager.BranchConnectionString, $"select ShortName from FingerArea where FingerAreaCode={model.FingerAreaCode}").FirstOrDefault();

                    StringBuilder sb = new StringBuilder();
                    // The affected row count is not checked; a missing punch shows up only when
                    // the read-back below returns null.
                    sb.Append($"update FingerAreaCheckPointLogs set FingerAreaCode={model.FingerAreaCode}  where FingerAreaCheckPointLogCode={model.FingerAreaCheckPointLogCode}");

                    conn.Execute(sb.ToString());

                    string sql = $"SELECT * FROM FingerAreaCheckPointLogs WHERE FingerAreaCheckPointLogCode= {model.FingerAreaCheckPointLogCode} ";
                    // If no row comes back, checkPortData is null, and the exception that follows
                    // reaches the caller.
                    var checkPortData = DapperDataLayer.Query<FingerAreaCheckPointLogModel>(ConnectionManager.BranchConnectionString, sql)
                        .FirstOrDefault();

                    string querySql = @"INSERT INTO TimeCheckInOutPureData 
                                    (EmployeeCode, MyDate, CHECKTIMEText, MyTime, MachineNumber, InOut, AddBy, MDT)
                                    VALUES 
                                    (@EmployeeCode, @MyDate, @CHECKTIMEText, @MyTime, @MachineNumber, @InOut, @AddBy, @MDT)";
                    var parameters = new Dictionary<string, object>() {
                            {"EmployeeCode", checkPortData.EmployeeCode },
                            { "MyDate", checkPortData.CheckDateTime.Date },
                                {"CHECKTIMEText", checkPortData.CheckDateTime.ToString("dd/MM/yyyy HH:mm:ss") },
                            { "MyTime", checkPortData.CheckDateTime.ToString("HH:mm:ss") },
                                {"MachineNumber", shortName ?? "0"},
                            {"InOut", 0 },
                            {"AddBy", "GPS"},
                            {"MDT", DateTime.Now},
                            };

                    DapperDataLayer.Execute(ConnectionManager.PayrollConnectionString, querySql, parameters);

                }

                // A second connection, used for the project log and its tasks; the payroll copy
                // above is already written by this point.
                using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("INSERT [dbo].[FingerAreaLogs] ( [FingerAreaProjectsCode], [FingerAreaUnitCode] , [LoginId]) " +
                              $"VALUES ( {model.FingerAreaProjectsCode}, " +
                               $" {model.FingerAreaUnitCode} , {model.FingerAreaCheckPointLogCode} " +
                              $" )  ;select SCOPE_IDENTITY() as INT; ");

                    // The new FingerAreaLogs id, which links each task inserted below.
                    var fingerAreaLogId = conn.ExecuteScalar<int>(sb.ToString());

                    // PositionTaskCodes must be a comma list of integers like "4, 9". A null,
                    // empty or non-number entry throws after the log row already exists, so the
                    // log is left without its tasks and the caller gets the exception.
                    var tskLst = model.PositionTaskCodes.Split(',').Select(code => int.Parse(code.Trim())).ToList();

                    StringBuilder sb1 = new StringBuilder();
                    foreach (var tsk in tskLst)
                    {
                        // The builder is cleared each pass, so each task is sent as its own
                        // INSERT.
                        sb1.Clear();
                        sb1.Append("INSERT [dbo].[FingerAreaLogTasks] ( [FingerAreaLogId], [PositionTasksCode] ) " +
                                 $"VALUES ( {fingerAreaLogId}, " +
                                  $" {tsk}  ) ;");

                        conn.Execute(sb1.ToString());
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged with its original stack trace, so callers
                // see it just as if there were no catch.
                throw;
            }
        }

        /// <summary>
        /// Gets the area's project codes first and then their names. An area with no projects
        /// has an empty list.
        /// </summary>
        public List<FingerAreaProjectModel> GetFingerAreaProjectsByFingerAreaCode(int fingerAreaCode)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString))
            {
                StringBuilder sbIn = new StringBuilder();
                sbIn.Append("SELECT FingerAreaProjectsCode ");
                // Project codes linked to the area through FingerAreaProjectDetail; unlike
                // GetFingerAreaWithProjects, inactive projects are included.
                sbIn.Append($" FROM [dbo].[FingerAreaProjectDetail] WHERE FingerAreaCode = {fingerAreaCode}");

                List<int> lstFingerAreaProjectsCode = conn.Query<int>(sbIn.ToString()).ToList();
                if (lstFingerAreaProjectsCode.Count == 0)
                    return new List<FingerAreaProjectModel>();

                StringBuilder sb = new StringBuilder();
                // With SQL Server's default null handling, a null ProjectCode or name makes the
                // concatenated name null.
                sb.Append("SELECT FingerAreaProjectsCode,ArabicName+'-'+ProjectCode as	ArabicName,Name+'-'+ProjectCode	 As Name ");
                // The codes come from the integer query above, so the IN list holds only numbers,
                // for example "IN (3,7)".
                sb.Append("FROM [dbo].[FingerAreaProjects] WHERE FingerAreaProjectsCode IN (" + string.Join(",", lstFingerAreaProjectsCode) + ")");

                return conn.Query<FingerAreaProjectModel>(sb.ToString()).ToList();
            }
        }
    }
}
