/*
 * Holds a distribution group as a SQLite row, filled from DistributionGroupDto through MapFromDto
 * or overwritten property by property through Copy. Each setter ignores an unchanged value and
 * otherwise calls the inherited OnPropertyChanged. Equality and hashing use only
 * DistributionGroupId, so two instances with the same id count as the same group even when their
 * other fields differ.
 */
using Field.DTOs;
using SQLite;
using System;
using TableAttribute = SQLite.TableAttribute;

namespace Field.Models
{
   /// <summary>
   /// The SQLite alias in the using directives makes Table here mean the SQLite attribute, so the
   /// row goes into the table named by TableName.
   /// </summary>
   [Table(TableName)]
   public class DistributionGroup : ModelBase, IEquatable<DistributionGroup>
   {
      #region Constants

      public const string TableName = "DistributionGroup";

      #endregion Constants

      #region Fields

      Guid _distributionGroupId;
      string _description;
      int _enterpriseId;
      long _businessUnitId;
      long _projectId;
      Guid? _primaryUserId;
      string _memberPreview;

      #endregion Fields

      #region Properties

      /// <summary>
      /// Group identity: Equals and GetHashCode use this value alone.
      /// </summary>
      public Guid DistributionGroupId
      {
         get => _distributionGroupId;
         set
         {
            if (_distributionGroupId == value) { return; }

            _distributionGroupId = value;

            OnPropertyChanged(nameof(DistributionGroupId));
         }
      }

      public string Description
      {
         get => _description;
         set
         {
            if (string.Equals(_description, value, StringComparison.Ordinal)) { return; }

            _description = value;

            OnPropertyChanged(nameof(Description));
         }
      }

      public int EnterpriseId
      {
         get => _enterpriseId;
         set
         {
            if (_enterpriseId == value) { return; }

            _enterpriseId = value;

            OnPropertyChanged(nameof(EnterpriseId));
         }
      }

      public long BusinessUnitId
      {
         get => _businessUnitId;
         set
         {
            if (_businessUnitId == value) { return; }

            _businessUnitId = value;

            OnPropertyChanged(nameof(BusinessUnitId));
         }
      }

      public long ProjectId
      {
         get => _projectId;
         set
         {
            if (_projectId == value) { return; }

            _projectId = value;

            OnPropertyChanged(nameof(ProjectId));
         }
      }

      public Guid? PrimaryUserId
      {
         get => _primaryUserId;
         set
         {
            if (_primaryUserId == value) { return; }

            _primaryUserId = value;

            OnPropertyChanged(nameof(PrimaryUserId));
         }
      }

      public string MemberPreview
      {
         get => _memberPreview;
         set
         {
            if (string.Equals(_memberPreview, value, StringComparison.Ordinal)) { return; }

            _memberPreview = value;

            OnPropertyChanged(nameof(MemberPreview));
         }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Builds a new instance with object-initializer assignments, which run through the setters
      /// and copy each DTO field one to one.
      /// </summary>
      public static DistributionGroup MapFromDto(DistributionGroupDto dto)
      {
         return new DistributionGroup()
         {
            DistributionGroupId = dto.DistributionGroupId,
            Description = dto.Description,
            EnterpriseId = dto.EnterpriseId,
            BusinessUnitId = dto.BusinessUnitId,
            ProjectId = dto.ProjectId,
            PrimaryUserId = dto.PrimaryUserId,
            MemberPreview = dto.MemberPreview
         };
      }

      /// <summary>
      /// Overwrites this instance's values through its setters, so bound views see each field that
      /// changed. The result equals other, since DistributionGroupId is copied as well.
      /// </summary>
      public void Copy(DistributionGroup other)
      {
         DistributionGroupId = other.DistributionGroupId;
         Description = other.Description;
         EnterpriseId = other.EnterpriseId;
         BusinessUnitId = other.BusinessUnitId;
         ProjectId = other.ProjectId;
         PrimaryUserId = other.PrimaryUserId;
         MemberPreview = other.MemberPreview;
      }

      /// <summary>
      /// Compares only the Guid ids. Description, members and project are not part of equality.
      /// </summary>
      public bool Equals(DistributionGroup other)
      {
         return DistributionGroupId.Equals(other.DistributionGroupId);
      }

      public override bool Equals(object obj)
      {
         return (obj is DistributionGroup other) && Equals(other);
      }

      /// <summary>
      /// Hashes the same Guid that Equals compares, so equal groups always give equal hash codes.
      /// </summary>
      public override int GetHashCode() => DistributionGroupId.GetHashCode();

      #endregion Methods
   }
}
