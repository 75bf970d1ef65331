using System.Collections.Generic;
using Field.Models.Enums;
using Field.Models.TagManagement;

namespace Field.Models
{
    /// <summary>
    /// The filter of the photo timeline, saved with the list settings. Timeline names the
    /// TimelineFilterType that groups the photos; TakenBy holds contact client ids as text.
    /// </summary>
    public class PhotoListFilter
    {
        public string Timeline { get; set; }
        public DateFilter DueDate { get; set; }
        public List<string> TakenBy { get; set; } = new List<string>();
        public List<PhotoFileType> FileTypes { get; set; } = new List<PhotoFileType>();
        public List<Tag> Tags { get; set; } = new List<Tag>();
    }
}
