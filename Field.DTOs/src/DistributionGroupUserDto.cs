using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// This is a common dto for all apps. It is used to allow users to select users when configuring distribution groups
    /// and when selecting users a primary user for an email distribution.
    /// </summary>
    public class DistributionGroupUserDto : IEquatable<DistributionGroupUserDto>
    {
        public Guid GlobalUserId { get; set; }
        public long UserId { get; set; }
        [MaxLength(254)]
        public string Username { get; set; }
        [MaxLength(50)]
        public string FirstName { get; set; }
        [MaxLength(50)]
        public string LastName { get; set; }
        /// <summary>
        /// 101 leaves room for a 50-character first name, one separator, and a 50-character last
        /// name.
        /// </summary>
        [MaxLength(101)]
        public string Name { get; set; }
        [MaxLength(254)]
        public string EmailAddress { get; set; }
        [MaxLength(255)]
        public string OrganizationName { get; set; }

        /// <summary>
        /// Equality uses GlobalUserId only; UserId and names are ignored. A null argument throws.
        /// </summary>
        public bool Equals(DistributionGroupUserDto other)
        {
            return other.GlobalUserId == this.GlobalUserId;
        }

        /// <summary>
        /// Hash follows GlobalUserId so deduplication in a HashSet matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GlobalUserId.GetHashCode();
        }
    }
}
