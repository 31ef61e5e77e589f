using DAL.Workflow.Entities.AttendanceRequests;
using Models.Workflow.AttendanceRequests.Dto;

namespace BLL.Workflow.Configrations
{
    public partial class AutoMapperProfile
    {
        /// <summary>
        /// A combined request is copied for each employee with its own lines, and each line is
        /// saved from the header it was copied onto.
        /// </summary>
        partial void MapAttendanceRequests()
        {
            CreateMap<CombinedVacationRequestDto, CombinedVacationRequestDto>();
            CreateMap<CombinedVacationsRequestDetailDto, CombinedVacationsRequestDetailDto>();
            CreateMap<CombinedVacationRequestDto, VacationRequest>();
            CreateMap<RequestsFileDto, RequestsFile>();
        }
    }
}
