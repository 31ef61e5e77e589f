using AutoMapper;
using DAL.Workflow.Entities;
using Models.Workflow;

namespace BLL.Workflow.Configrations
{
    /// <summary>
    /// The maps that the services ask the mapper for, one partial method per area.
    /// </summary>
    public partial class AutoMapperProfile : Profile
    {
        public AutoMapperProfile()
        {
            CreateMap<EmailTemplate, EmailTemplateDto>();
            CreateMap<WfRequestType, WfRequestTypeDto>();
            CreateMap<MobileNotificationTemplate, MobileNotificationTemplateDto>();
            MapRequests();
            MapAttendanceRequests();
            MapAdministrativeRequests();
        }

        partial void MapRequests();

        partial void MapAttendanceRequests();

        partial void MapAdministrativeRequests();
    }
}
