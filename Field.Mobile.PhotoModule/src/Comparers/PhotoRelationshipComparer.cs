/*
 * Compares relationships by Id, EntityClientId and RelatedEntityClientId, so that a hash set or
 * Distinct treats matching links as duplicates.
 */
using Field.Models.RelationshipManagement;
using System.Collections.Generic;

namespace Field.Mobile.PhotoModule.Comparers
{
    public class PhotoRelationshipComparer : IEqualityComparer<Relationship>
    {
        public bool Equals(Relationship x, Relationship y)
        {
            return x.Id == y.Id && x.EntityClientId == y.EntityClientId && x.RelatedEntityClientId == y.RelatedEntityClientId;
        }

        /// <summary>
        /// Hashing only Id is consistent with Equals, because equal relationships always share an
        /// Id.
        /// </summary>
        public int GetHashCode(Relationship obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
