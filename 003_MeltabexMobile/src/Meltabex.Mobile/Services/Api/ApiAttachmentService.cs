/*
 * Reads attachment metadata and downloads attachment content for an entity, which is identified by
 * an id plus an entity-type string. URLs come from ApiEndpoints, and each outcome is wrapped in a
 * ServiceResult. The two DownloadDocumentAsync overloads use the same endpoint but behave
 * differently. One returns the content in memory through the base GET helper. The other checks
 * device permissions, hands the URL to a DownloadService and returns the string that service
 * yields.
 */
using Plugin.Permissions.Abstractions;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiAttachmentService : BaseApiService, IApiAttachmentService
    {
        public async Task<ServiceResult<IEnumerable<AttachmentDto>>> GetAllAsync(Guid attachedToId, string attachedToEntityType)
        {
            var response = await SendGetRequestAsync<IEnumerable<AttachmentDto>>(ApiEndpoints.GetAttachments(attachedToId, attachedToEntityType, string.Empty)).ConfigureAwait(false);

            return response.IsSuccess ?
                ServiceResult<IEnumerable<AttachmentDto>>.Ok(response.Data) :
                ServiceResult<IEnumerable<AttachmentDto>>.Fail(response.Error);
        }

        public async Task<ServiceResult<AttachmentDto>> GetAsync(Guid attachedToId, string attachedToEntityType, Guid attachmentId)
        {
            var response = await SendGetRequestAsync<AttachmentDto>(ApiEndpoints.GetAttachment(attachedToId, attachedToEntityType, attachmentId)).ConfigureAwait(false);

            return response.IsSuccess ?
                ServiceResult<AttachmentDto>.Ok(response.Data) :
                ServiceResult<AttachmentDto>.Fail(response.Error);
        }

        public async Task<ServiceResult<byte[]>> DownloadDocumentAsync(Guid attachedToId, string attachedToEntityType, Guid attachmentId)
        {
            // The content comes back as a raw byte array rather than as deserialized JSON.
            var response = await SendGetContentRequestAsync(ApiEndpoints.DownloadDocument(attachedToId, attachedToEntityType, attachmentId));

            return response.IsSuccess ?
                ServiceResult<byte[]>.Ok(response.Data) :
                ServiceResult<byte[]>.Fail(response.Error);
        }

        /// <summary>
        /// The overload is picked by argument order. Entity type first selects this file-download
        /// path; id first selects the byte-array version above.
        /// </summary>
        public async Task<ServiceResult<string>> DownloadDocumentAsync(string attachedToEntityType, Guid attachedToId, Guid attachmentId)
        {
            // Both media library and storage permissions must be granted. If either check returns
            // false, nothing is downloaded and the result fails with "Permission refused".
            if ((!await App.CheckPermission(Permission.MediaLibrary).ConfigureAwait(false)) ||
              (!await App.CheckPermission(Permission.Storage).ConfigureAwait(false))
            )
            {
                return ServiceResult<string>.Fail("Permission refused");
            }

            DownloadService service = new DownloadService(CreateHttpClient(true));

            // Once permissions pass, the result is always Ok. Nothing catches here, so any
            // exception from DownloadFileAsync reaches the caller instead of becoming a Fail.
            return ServiceResult<string>.Ok(
                await service.DownloadFileAsync(ApiEndpoints.DownloadDocument(attachedToId, attachedToEntityType, attachmentId).ToString(), null)
                .ConfigureAwait(false));
        }
    }
}
