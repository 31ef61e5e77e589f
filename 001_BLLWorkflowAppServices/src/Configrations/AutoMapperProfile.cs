using AutoMapper;

namespace BLL.Workflow.Configrations
{
    /// <summary>
    /// The maps that the services ask the mapper for, one partial method per area.
    /// </summary>
    public partial class AutoMapperProfile : Profile
    {
        public AutoMapperProfile()
        {
            MapRequests();
            MapAttendanceRequests();
            MapAdministrativeRequests();
        }

        partial void MapRequests();

        partial void MapAttendanceRequests();

        partial void MapAdministrativeRequests();
    }
}
