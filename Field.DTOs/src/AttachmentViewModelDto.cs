/*
 * Reduced view of an attachment: its two ids, a parent entity id and a file name, with no length
 * limit on the name.
 */
namespace Field.DTOs
{
    public class AttachmentViewModelDto
    {
        public long Id { get; set; }
        public long AttachmentId { get; set; }
        public long ParentEntityId { get; set; }
        public string FileName { get; set; }
    }

    
}
