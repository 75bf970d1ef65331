using Field.DTOs.Forms;
using Field.Mobile.Common.Helpers;
using Field.Models;

namespace Field.Mobile.FormModule.Sync.Processors
{
    /// <summary>
    /// The attachments of an answer as the bodies of a form's post, patch and put list them. The
    /// files themselves are uploaded before (FormElementAttachmentSyncProcessor), so each entry
    /// refers to its stored file.
    /// </summary>
    public static class AttachmentMapper
    {
        public static FormElementInstanceAttachmentDto MapToPostDto(FormElementAttachment attachment) => TeamMapper.Instance.Map<FormElementInstanceAttachmentDto>(attachment);

        public static FormElementInstanceAttachmentDto MapToPatchDto(FormElementAttachment attachment) => TeamMapper.Instance.Map<FormElementInstanceAttachmentDto>(attachment);

        public static FormElementInstanceAttachmentDto MapToPutDto(FormElementAttachment attachment) => TeamMapper.Instance.Map<FormElementInstanceAttachmentDto>(attachment);
    }
}
