/*
 * Declares look-ups on vacation types, most keyed by a byte code, though GetById takes an int.
 */
using System;
using System.Collections.Generic;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.IRepositories.BasicData
{
    /// <summary>
    /// Extends IDisposable, so callers must dispose it.
    /// </summary>
    public interface IVacationTypeRepo : IDisposable
    {
        VacationType GetById(int vacationTypeId);
        bool GetReplacementEmployeeRequired(byte vacationTypeId);
        bool CheckAnyVacationTypeIsFourth(List<byte> vacationTypeIds);
        byte GetVacationCollectCode(byte vacationCode);
        int? GetMaxDaysPerMonth(byte vacationTypeId);
    }
}
