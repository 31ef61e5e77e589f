/*
 * Adds to the partial WorkflowContext the virtual DbSets of employees, their accounts and the
 * organisational look-ups, each mapped by EF Core to its entity's table.
 */
using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// The employees, their user accounts and the look-up tables of their units.
    /// </summary>
    public partial class WorkflowContext
    {
        /// <summary>
        /// Employee is the type of OverTimeRequest.EmployeeCodeNavigation, which is reached through
        /// the request's EmployeeId.
        /// </summary>
        public virtual DbSet<Employee> Employees { get; set; }
        public virtual DbSet<EmployeesExtend> EmployeesExtend { get; set; }
        /// <summary>
        /// SecurityUser is the type of OverTimeRequestFinalSignature.UserCodeNavigation, so each
        /// final signer's UserId must name a row of this set.
        /// </summary>
        public virtual DbSet<SecurityUser> SecurityUsers { get; set; }
        public virtual DbSet<SecurityUserLocation> SecurityUserLocations { get; set; }
        public virtual DbSet<HRStatus> HRStatuses { get; set; }
        public virtual DbSet<GeneralType> GeneralTypes { get; set; }
        public virtual DbSet<Division> Divisions { get; set; }
        public virtual DbSet<Department> Departments { get; set; }
        public virtual DbSet<Section> Sections { get; set; }
        public virtual DbSet<Nationality> Nationalities { get; set; }
        public virtual DbSet<Position> Positions { get; set; }
        public virtual DbSet<Level> Levels { get; set; }
        public virtual DbSet<Location> Locations { get; set; }
        public virtual DbSet<CostCenter> CostCenters { get; set; }
    }
}
