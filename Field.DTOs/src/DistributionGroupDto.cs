/*
 * Describes a distribution group and its members, both as id lists (DistributionGroupGuids,
 * UserGuids) and as nested objects, so groups can contain other groups. Equality and hashing use
 * DistributionGroupId alone, so collections that rely on the default equality comparer, such as
 * HashSet, treat two instances with the same id as one group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DistributionGroupDto : IEquatable<DistributionGroupDto>
    {
        public Guid DistributionGroupId { get; set; }
        [MaxLength(80)]
        public string Description { get; set; }
        public Guid? PrimaryUserId { get; set; }
        /// <summary>
        /// For routing requests using auth.isEnterpriseAdmin(long enterpriseId)
        /// </summary>
        public int EnterpriseId { get; set; }
        /// <summary>
        /// For routing requests using auth.isBusinessUnitAdmin(long businessUnitId)
        /// </summary>
        public long BusinessUnitId { get; set; }
        /// <summary>
        /// For routing requests using auth.isUserProjectHailingFrequent(long projectId)
        /// </summary>
        public long ProjectId { get; set; }
        public List<Guid> DistributionGroupGuids { get; set; }
        public List<Guid> UserGuids { get; set; }
        [MaxLength(int.MaxValue)]
        public string MemberPreview { get; set; }
        public List<DistributionGroupDto> DistributionGroups { get; set; }
        public List<DistributionGroupUserDto> Users { get; set; }

        /// <summary>
        /// Compares only DistributionGroupId; other must not be null because it is dereferenced.
        /// For example, two instances with the same id but different Description values are equal.
        /// </summary>
        public bool Equals(DistributionGroupDto other)
        {
            return other.DistributionGroupId == this.DistributionGroupId;
        }

        public override int GetHashCode()
        {
            return this.DistributionGroupId.GetHashCode();
        }
    }
}
