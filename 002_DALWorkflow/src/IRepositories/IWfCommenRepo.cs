using System;

namespace DAL.Workflow.IRepositories
{
    /// <summary>
    /// Look-ups that the request services share: templates, request types, tracks and settings.
    /// </summary>
    public partial interface IWfCommenRepo : IDisposable
    {
    }
}
