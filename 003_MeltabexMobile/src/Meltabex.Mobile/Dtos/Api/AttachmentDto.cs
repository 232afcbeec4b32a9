/*
 * Attachment data: optional ids of the attachment and of its owner, the owner's entity type as
 * text, two names and a URL.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AttachmentDto
    {
        public Guid? Id { get; set; }
        public Guid? AttachedToId { get; set; }
        public string AttachedToEntityType { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
        public string Url { get; set; }
    }
}
