/*
 * Registers the maps for the employees that request e-mails address, the master requests and their
 * four detail request types, and the organization units. The profile's constructor runs it first
 * of its three areas.
 */
using DAL.Workflow.Entities;
using Models.Workflow;

namespace BLL.Workflow.Configrations
{
    public partial class AutoMapperProfile
    {
        /// <summary>
        /// Employees as the request e-mails name them, and master requests with their details.
        /// </summary>
        partial void MapRequests()
        {
            // MailSender uses English_Name as each recipient's display name, so it is taken from
            // the entity's Name. Arabic_Name is filled from ArabicName.
            CreateMap<Employee, EmployeeDto>()
                .ForMember(d => d.English_Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Arabic_Name, o => o.MapFrom(s => s.ArabicName));
            CreateMap<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<ChangeSectionDepartRequest, ChangeSectionDepartRequestDto>();
            CreateMap<ReimbursementRequest, ReimbursementRequestDto>();
            CreateMap<ManpowerBudgetRequest, ManpowerBudgetRequestDto>();
            CreateMap<FingerAreaEmployeeRequest, FingerAreaEmployeeRequestDto>();
            // Divisions, departments and sections all map onto the one OrganizationUnitDto.
            CreateMap<Division, OrganizationUnitDto>();
            CreateMap<Department, OrganizationUnitDto>();
            CreateMap<Section, OrganizationUnitDto>();
        }
    }
}
