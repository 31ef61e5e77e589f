using System;
using System.IO;
using System.Threading.Tasks;
using AutoMapper;
using Azure.Storage.Blobs;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>
    /// What the overtime request services share: the overtime type of a window, the user images
    /// and attachments from Azure blob storage or the local folder, and the sending of signature
    /// e-mails and push notifications.
    /// </summary>
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions
    {
        // Blob containers, and subfolders of the local folder, of the stored files.
        private const string UserImagesContainer = "userimages";
        private const string AttachmentsContainer = "attachments";

        public OverTimeRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// The overtime type that prices the window: the band holding its start, or the weekly
        /// type with a blended factor when it spans the morning band and another one. The two
        /// flags price a window that runs on past the night band into the morning or the evening
        /// band instead. The employee and day take no part in the choice.
        /// </summary>
        public OvertimeType GetOverTimeFactor(int employeeId, DateTime requestDate, TimeSpan timeFrom, TimeSpan timeTo, bool openLawMorning, bool openLawEvening)
        {
            if (openLawMorning)
                return _unitOfWork.OverTimeTypeRepo.GetOvertimeTypeOpenLawMorning(timeFrom, timeTo);
            if (openLawEvening)
                return _unitOfWork.OverTimeTypeRepo.GetOvertimeTypeOpenLawEvening(timeFrom, timeTo);
            return _unitOfWork.OverTimeTypeRepo.GetOvertimeTypeOpenLaw(timeFrom, timeTo);
        }

        /// <summary>
        /// The user's picture ({employee code}.jpg) from Azure blob storage, as base64; null
        /// when the store has none.
        /// </summary>
        public async Task<string> GetImagesUserAzure(string employeeCode)
        {
            return await ReadAzureFile(UserImagesContainer, employeeCode + ".jpg");
        }

        /// <summary>
        /// The user's picture from the local folder, as base64; null when it has none.
        /// </summary>
        public string GetImagesUserNotAzure(string employeeCode)
        {
            return ReadLocalFile(UserImagesContainer, employeeCode + ".jpg");
        }

        /// <summary>
        /// Puts the request's attached file, from Azure blob storage or the local folder, into
        /// FileContent.
        /// </summary>
        public async Task GetAttachment(OverTimeRequestDto request, bool workedAzure)
        {
            request.FileContent = workedAzure ? await ReadAzureFile(AttachmentsContainer, request.FileName) : ReadLocalFile(AttachmentsContainer, request.FileName);
        }

        private static async Task<string> ReadAzureFile(string container, string name)
        {
            var blob = new BlobContainerClient(ApplicationContext.AppConfiguration.AzureStorageConnectionString, container).GetBlobClient(name);
            if (!await blob.ExistsAsync())
                return null;
            var content = await blob.DownloadContentAsync();
            return Convert.ToBase64String(content.Value.Content.ToArray());
        }

        private static string ReadLocalFile(string folder, string name)
        {
            var path = Path.Combine(ApplicationContext.AppConfiguration.LocalFilesFolder, folder, name);
            return File.Exists(path) ? Convert.ToBase64String(File.ReadAllBytes(path)) : null;
        }
    }
}
