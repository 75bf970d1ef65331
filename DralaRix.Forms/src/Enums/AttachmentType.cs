/*
 * Names the attachment kinds that IAttachmentCellViewModel reports through its AttachmentType
 * property.
 */
namespace DralaRix.Forms.Enums
{
    public enum AttachmentType
    {
        Pdf,
        Word,
        Excel,
        Image,
        Other
    }
}
