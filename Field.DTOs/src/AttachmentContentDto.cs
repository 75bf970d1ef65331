/*
 * Carries one attachment's content record: an integer Id, a long Size, an int State code, and SAS
 * and Url strings whose MaxLength of int.MaxValue leaves them unbounded.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class AttachmentContentDto
    {
        public int Id { get; set; }
        [MaxLength(2147483647)]
        public string SAS { get; set; }
        public long Size { get; set; }
        public int State { get; set; }
        [MaxLength(2147483647)]
        public string Url { get; set; }
    }
}
