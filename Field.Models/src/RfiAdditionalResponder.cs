/*
 * Holds one Rfi additional responder record as a row of the RfiAdditionalResponder SQLite table,
 * with every property set through SetWithNotify from ModelBase. MapFromDto and MapToDto convert to
 * and from RfiAdditionalResponderDto, and Copy overwrites an existing instance in place. Equality
 * and hashing use Id alone, so instances are matched in lists, sets and dictionaries by Id only.
 */
using Field.DTOs;
using Field.Models.Enums;
using System;

namespace Field.Models
{
    [SQLite.Table(TableName)]
    public class RfiAdditionalResponder : ModelBase, IEquatable<RfiAdditionalResponder>
    {
        public const string TableName = "RfiAdditionalResponder";

        private long id;
        public long Id
        {
            get => id;
            set => SetWithNotify(value, ref id);
        }

        private long entityId;
        public long EntityId
        {
            get => entityId;
            set => SetWithNotify(value, ref entityId);
        }

        private Guid? assignmentId;
        public Guid? AssignmentId
        {
            get => assignmentId;
            set => SetWithNotify(value, ref assignmentId);
        }

        private AssignmentType assignmentType;
        public AssignmentType AssignmentType
        {
            get => assignmentType;
            set => SetWithNotify(value, ref assignmentType);
        }

        private bool hasResponded;
        public bool HasResponded
        {
            get => hasResponded;
            set => SetWithNotify(value, ref hasResponded);
        }

        private int enterpriseId;
        public int EnterpriseId
        {
            get => enterpriseId;
            set => SetWithNotify(value, ref enterpriseId);
        }

        private int? globalEnterpriseId;
        public int? GlobalEnterpriseId
        {
            get => globalEnterpriseId;
            set => SetWithNotify(value, ref globalEnterpriseId);
        }

        /// <summary>
        /// [SQLite.Ignore] keeps Name out of the table, and neither mapper sets it, so it is null
        /// after MapFromDto and on rows read back until a caller fills it.
        /// </summary>
        private string name;
        [SQLite.Ignore]
        public string Name
        {
            get => name;
            set => SetWithNotify(value, ref name);
        }

        /// <summary>
        /// Like Name, this is kept out of the table and skipped by both mappers.
        /// </summary>
        private string organization;
        [SQLite.Ignore]
        public string Organization
        {
            get => organization;
            set => SetWithNotify(value, ref organization);
        }

        /// <summary>
        /// The numeric AssignmentType is cast to the enum with no range check, so an unknown value
        /// is kept as a bare number; Name, Organization and ClientId keep their defaults.
        /// </summary>
        public static RfiAdditionalResponder MapFromDto(RfiAdditionalResponderDto dto) =>
            new RfiAdditionalResponder
            {
                Id = dto.Id,
                AssignmentId = dto.AssignmentId,
                AssignmentType = (AssignmentType)dto.AssignmentType,
                EntityId = dto.EntityId,
                HasResponded = dto.HasResponded,
                EnterpriseId = dto.EnterpriseId,
                GlobalEnterpriseId = dto.GlobalEnterpriseId
            };

        /// <summary>
        /// The enum goes out as a short, and Name, Organization and ClientId are not carried, so a
        /// round trip through the DTO drops them.
        /// </summary>
        public static RfiAdditionalResponderDto MapToDto(RfiAdditionalResponder responder) =>
            new RfiAdditionalResponderDto
            {
                Id = responder.Id,
                AssignmentId = responder.AssignmentId,
                AssignmentType = (short)responder.AssignmentType,
                EntityId = responder.EntityId,
                HasResponded = responder.HasResponded,
                EnterpriseId = responder.EnterpriseId,
                GlobalEnterpriseId = responder.GlobalEnterpriseId
            };

        #region IEquatable
        /// <summary>
        /// Updates this instance in place rather than replacing it, so references already held see
        /// the new values; unlike the mappers it also copies ClientId, Name and Organization, each
        /// through its own setter.
        /// </summary>
        public void Copy(RfiAdditionalResponder source)
        {
            this.ClientId = source.ClientId;
            this.EnterpriseId = source.EnterpriseId;
            this.EntityId = source.EntityId;
            this.GlobalEnterpriseId = source.GlobalEnterpriseId;
            this.AssignmentId = source.AssignmentId;
            this.AssignmentType = source.AssignmentType;
            this.HasResponded = source.HasResponded;

            this.Id = source.Id;
            this.Name = source.Name;
            this.Organization = source.Organization;
        }

        /// <summary>
        /// Only Id is compared: two responders with Id 5 are equal even if HasResponded differs,
        /// and instances that still have Id 0 all equal each other.
        /// </summary>
        public bool Equals(RfiAdditionalResponder other) => this.Id.Equals(other.Id);
        public override bool Equals(object obj) => obj is RfiAdditionalResponder k && this.Equals(k);
        /// <summary>
        /// Hashes Id to stay consistent with Equals; changing Id while the object is in a hash set
        /// or used as a dictionary key leaves it under its old hash.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();

        #endregion
    }
}
