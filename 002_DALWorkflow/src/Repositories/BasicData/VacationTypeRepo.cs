/*
 * Reads vacation type rows by code through the context handed to the base class; each method runs
 * one query, and none writes.
 */
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories.BasicData;

namespace DAL.Workflow.Repositories.BasicData
{
    public class VacationTypeRepo : VacationRepoBase, IVacationTypeRepo
    {
        public VacationTypeRepo(WorkflowContext context) : base(context)
        {
        }

        public VacationType GetById(int vacationTypeId)
        {
            // FirstOrDefault returns null when no type has this code.
            return _context.VacationTypes.FirstOrDefault(p => p.VacationCode == vacationTypeId);
        }

        public bool GetReplacementEmployeeRequired(byte vacationTypeId)
        {
            // Any folds the look-up and the flag into one query, so an unknown code yields false,
            // the same as a type that needs no replacement.
            return _context.VacationTypes.Any(p => p.VacationCode == vacationTypeId && p.ReplacementEmployeeRequired);
        }

        /// <summary>
        /// Whether any of the types is collected from the fourth ("other") balance.
        /// </summary>
        public bool CheckAnyVacationTypeIsFourth(List<byte> vacationTypeIds)
        {
            // Widened to int so Contains compares ints with VacationCode and the query can become
            // an IN list; an empty list returns false.
            var codes = vacationTypeIds.Select(p => (int)p).ToList();
            return _context.VacationTypes.Any(p => codes.Contains(p.VacationCode) && p.VacationCollectCode == 4);
        }

        /// <summary>
        /// The balance the type is collected from; 0 for an unknown type.
        /// </summary>
        public byte GetVacationCollectCode(byte vacationCode)
        {
            return _context.VacationTypes.Where(p => p.VacationCode == vacationCode).Select(p => p.VacationCollectCode).FirstOrDefault();
        }

        public int? GetMaxDaysPerMonth(byte vacationTypeId)
        {
            // When no row matches, FirstOrDefault gives the default of the property's type.
            return _context.VacationTypes.Where(p => p.VacationCode == vacationTypeId).Select(p => p.MaxDaysPerMonth).FirstOrDefault();
        }
    }
}
