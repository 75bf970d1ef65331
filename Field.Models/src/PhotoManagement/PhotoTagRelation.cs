/*
 * Plain link between a photo id and a tag id, carrying the tag's name.
 */
namespace Field.Models.PhotoManagement
{
    public class PhotoTagRelation
    {
        public long Id { get; set; }
        public long PhotoId { get; set; }
        public long TagId { get; set; }
        public string Name { get; set; }
    }
}
