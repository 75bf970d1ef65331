/*
 * Extends BlobDto with its BlobContainerDto and a DrawingVersionDto attached.
 */
namespace Field.DTOs.Drawings
{
    public class ExpandedBlobDto : BlobDto
    {
        public BlobContainerDto BlobContainer { get; set; }
        public DrawingVersionDto DrawingVersion { get; set; }
    }
}
