/*
 * Registers the maps for the overtime requests and other administrative requests. The profile's
 * constructor runs it last, after the request and attendance maps.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Models;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow.Configrations
{
    public partial class AutoMapperProfile
    {
        partial void MapAdministrativeRequests()
        {
            CreateMap<RequestSearchDto, RequestSearchModel>();
            CreateMap<OverTimeRequest, OverTimeRequestDto>().ReverseMap();
            CreateMap<OverTimeRequestFinalSignature, OverTimeRequestFinalSignatureDto>();
            // The entity-bound direction is declared on its own line, so that mapping a DTO to an
            // entity leaves the user and overtime-request navigation properties unset instead of
            // filling them.
            CreateMap<OverTimeRequestFinalSignatureDto, OverTimeRequestFinalSignature>()
                .ForMember(d => d.UserCodeNavigation, o => o.Ignore())
                .ForMember(d => d.OverTimeRequestCodeNavigation, o => o.Ignore());
            CreateMap<SecurityUser, SecurityUserDto>();
            // Arabic_Name is filled from ArabicName explicitly because the two names differ.
            CreateMap<Employee, SecurityUserEmployeeDto>().ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<EmployeeInfo, EmployeeInfoOutPutDto>();
            CreateMap<OverTimeRequestCalculateEmpOvertime, OverTimeRequestCalculateEmpOvertimeView>();
        }
    }
}
