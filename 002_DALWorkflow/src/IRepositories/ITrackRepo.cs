/*
 * Declares a single look-up of a track by its int code.
 */
using System;
using DAL.Workflow.Entities;

namespace DAL.Workflow.IRepositories
{
    public interface ITrackRepo : IDisposable
    {
        Track GetById(int trackCode);
    }
}
