/*
 * Describes a stored document blob: a storage id, Size, a status of up to 25 characters and an SAS
 * string. BlobSize is marked obsolete.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DocumentBlobDto
    {
        public long Id { get; set; }
        [MaxLength(int.MaxValue)]
        public string StorageId { get; set; }
        public long Size { get; set; }
        [MaxLength(25)]
        public string Status { get; set; }
        [MaxLength(int.MaxValue)]
        public string SAS { get; set; }

        [System.Obsolete]
        public long BlobSize { get; set; }
    }
}
