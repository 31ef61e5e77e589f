/*
 * Declares two look-ups of an overtime request by its long id.
 */
using System;
using DAL.Workflow.Entities.AdministrativeRequests;

namespace DAL.Workflow.IRepositories
{
    public interface IOverTimeRequestRepo : IDisposable
    {
        OverTimeRequest GetById(long id);
        OverTimeRequest GetDetails(long id);
    }
}
