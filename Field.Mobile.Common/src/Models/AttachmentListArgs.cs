/*
 * Groups an entity identifier, its attachment entity type and two permission flags into one
 * mutable object.
 */
using Field.DTOs;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Models
{
    public class AttachmentListArgs
    {
        public ProjectItemIdentifier EntityIdentifier { get; set; }

        public AttachmentEntityType EntityType { get; set; }

        public bool HasAddPermission { get; set; }

        public bool HasDeletePermission { get; set; }
    }
}
