using CoreAssignmentType = Field.Models.Enums.AssignmentType;
using SQLite;
using System;

namespace Field.Models
{
    /// <summary>
    /// The SQLite table name comes from TableName, so renaming the class keeps the same table.
    /// </summary>
    [Table(TableName)]
    public class DistributionGroupMember : ModelBase, IEquatable<DistributionGroupMember>
    {
        public const string TableName = "DistributionGroupMember";

        /// <summary>
        /// The Assignment id for the member of the distribution group.
        /// </summary>
        public System.Guid MemberId { get; set; }
        /// <summary>
        /// The Distribution Group's id.
        /// </summary>
        public System.Guid DistributionGroupId { get; set; }
        /// <summary>
        /// The type of company to whom this assignment belongs.
        /// </summary>
        public CoreAssignmentType Type { get; set; }

        /// <summary>
        /// Equality uses only MemberId and DistributionGroupId, so records differing only in Type
        /// compare equal. Object.Equals and GetHashCode are overridden to match, so hash-based
        /// collections use the same definition.
        /// </summary>
        public bool Equals(DistributionGroupMember other) => other != null && MemberId == other.MemberId && DistributionGroupId == other.DistributionGroupId;

        public override bool Equals(object obj) => Equals(obj as DistributionGroupMember);

        public override int GetHashCode()
        {
            unchecked
            {
                return (MemberId.GetHashCode() * 397) ^ DistributionGroupId.GetHashCode();
            }
        }
    }
}
