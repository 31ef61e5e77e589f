/*
 * Declares a single look-up of a permission request by its id.
 */
using System;
using DAL.Workflow.Entities;

namespace DAL.Workflow.IRepositories
{
    public interface IPermissionRequestRepo : IDisposable
    {
        PermissionRequest GetById(long permissionRequestId);
    }
}
