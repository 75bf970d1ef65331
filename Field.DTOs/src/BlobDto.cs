/*
 * Describes a stored blob: numeric id, a storage id of up to 50 characters, size, a status of up
 * to 25 characters, and an unbounded SAS string.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class BlobDto
    {
        public long Id { get; set; }
        [MaxLength(50)]
        public string StorageId { get; set; }
        public long Size { get; set; }
        [MaxLength(25)]
        public string Status { get; set; }
        [MaxLength(int.MaxValue)]
        public string SAS { get; set; }
    }
}
