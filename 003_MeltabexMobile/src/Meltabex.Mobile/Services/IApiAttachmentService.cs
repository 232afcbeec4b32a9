using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for attachments on an entity identified by its id and entity type: listing them,
    /// fetching one, and downloading its document.
    /// </summary>
    public interface IApiAttachmentService
    {
        Task<ServiceResult<IEnumerable<AttachmentDto>>> GetAllAsync(Guid attachedToId, string attachedToEntityType);

        Task<ServiceResult<AttachmentDto>> GetAsync(Guid attachedToId, string attachedToEntityType, Guid attachmentId);
        Task<ServiceResult<byte[]>> DownloadDocumentAsync(Guid attachedToId, string attachedToEntityType, Guid attachmentId);
        /// <summary>
        /// Takes the same inputs in another order and returns the document as a string instead of
        /// bytes. The argument order picks which overload is called.
        /// </summary>
        Task<ServiceResult<string>> DownloadDocumentAsync(string attachedToEntityType, Guid attachedToId, Guid attachmentId);
    }
}
