/*
 * Holds one work entry of a daily log as a SQLite row that also implements change notification,
 * and converts it to and from the DailyLogWorkDto sent over the wire. MapFromDto builds an
 * instance from a DTO, MapToDto goes the other way, and Copy overwrites an existing instance
 * through its setters so that bound views refresh. Each entry is linked to either an Organization
 * (OrganizationId) or a Contact (GlobalUserId); SetOrganizationOrContactId writes that link and
 * IsOrgOrContactEqualToWorkLogOrgOrContact tests it. Equality and hashing both use ClientId, so
 * two instances with the same ClientId count as one entry in sets and lookups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Field.DTOs;
using Newtonsoft.Json;
using SQLite;

namespace Field.Models
{
   /// <summary>
   /// Stored in the table named by TableName. Members marked Ignore are not table columns and exist
   /// only in memory.
   /// </summary>
   [Table(TableName)]
   public class DailyLogWork : OfflineModelBase, IEquatable<DailyLogWork>, INotifyPropertyChanged
   {
      #region Constants

      public const string TableName = "DailyLogWork";

      #endregion Constants

      #region Fields

      long _Id;
      long _DailyLogId;
      Guid _DailyLogClientId;
      int _EnterpriseId;
      Guid? _GlobalUserId;
      int? _OrganizationId;
      string _Description;
      int? _Quantity;
      double? _Hours;
      Guid _CreatedById;
      DateTimeOffset _CreatedDateTime;
      Guid _UpdatedById;
      DateTimeOffset _UpdatedDateTime;
      
      /// <summary>
      /// Backing fields for display-only values. Their properties carry Ignore, so these values are
      /// not written to the table.
      /// </summary>
      string _updatedBy;
      string _orgOrContactName;

      IEnumerable<Attachment> _attachments;

      #endregion Fields

      #region Properties

      public long Id
      {
         get => _Id;
         set
         {
            if (_Id == value) { return; }

            _Id = value;

            OnPropertyChanged(nameof(Id));
            OnPropertyChanged(nameof(Id));

            OnPropertyChanged(nameof(Id));

            OnPropertyChanged(nameof(Id));
         }
      }

      public long DailyLogId
      {
         get => _DailyLogId;
         set
         {
            if (_DailyLogId == value) { return; }

            _DailyLogId = value;

            OnPropertyChanged(nameof(DailyLogId));
            OnPropertyChanged(nameof(DailyLogId));

            OnPropertyChanged(nameof(DailyLogId));

            OnPropertyChanged(nameof(DailyLogId));
         }
      }

      public Guid DailyLogClientId
      {
         get => _DailyLogClientId;
         set
         {
            if (_DailyLogClientId == value) { return; }

            _DailyLogClientId = value;

            OnPropertyChanged(nameof(DailyLogClientId));
            OnPropertyChanged(nameof(DailyLogClientId));

            OnPropertyChanged(nameof(DailyLogClientId));

            OnPropertyChanged(nameof(DailyLogClientId));
         }
      }

      public int EnterpriseId
      {
         get => _EnterpriseId;
         set
         {
            if (_EnterpriseId == value) { return; }

            _EnterpriseId = value;

            OnPropertyChanged(nameof(EnterpriseId));
            OnPropertyChanged(nameof(EnterpriseId));

            OnPropertyChanged(nameof(EnterpriseId));

            OnPropertyChanged(nameof(EnterpriseId));
         }
      }

      /// <summary>
      /// Nullable comparison: null to null counts as no change, and null to a value counts as a
      /// change.
      /// </summary>
      public Guid? GlobalUserId
      {
         get => _GlobalUserId;
         set
         {
            if (_GlobalUserId != value)
            {
               _GlobalUserId = value;
               OnPropertyChanged(nameof(GlobalUserId));
            }

            OnPropertyChanged(nameof(GlobalUserId));
            OnPropertyChanged(nameof(GlobalUserId));

            OnPropertyChanged(nameof(GlobalUserId));
         }
      }

      public int? OrganizationId
      {
         get => _OrganizationId;
         set
         {
            if (_OrganizationId != value)
            {
               _OrganizationId = value;
               OnPropertyChanged(nameof(OrganizationId));
            }

            OnPropertyChanged(nameof(OrganizationId));
            OnPropertyChanged(nameof(OrganizationId));

            OnPropertyChanged(nameof(OrganizationId));
         }
      }

      public string Description
      {
         get => _Description;
         set
         {
            if (string.Equals(_Description, value, StringComparison.Ordinal)) { return; }

            _Description = value;

            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(Description));

            OnPropertyChanged(nameof(Description));

            OnPropertyChanged(nameof(Description));
         }
      }

      /// <summary>
      /// TotalHours is derived from Quantity, so a change here also notifies TotalHours to keep
      /// bound totals current.
      /// </summary>
      public int? Quantity
      {
         get => _Quantity;
         set
         {
            if (_Quantity != value)
            {
               _Quantity = value;

               OnPropertyChanged(nameof(TotalHours));
               OnPropertyChanged(nameof(Quantity));
            }

            OnPropertyChanged(nameof(TotalHours));
            OnPropertyChanged(nameof(Quantity));

            OnPropertyChanged(nameof(TotalHours));
            OnPropertyChanged(nameof(Quantity));

            OnPropertyChanged(nameof(TotalHours));
            OnPropertyChanged(nameof(Quantity));
         }
      }

      /// <summary>
      /// Notifies TotalHours as well as Hours, because TotalHours multiplies this value by
      /// Quantity.
      /// </summary>
      public double? Hours
      {
         get => _Hours;
         set
         {
            if (_Hours != value)
            {
               _Hours = value;

               OnPropertyChanged(nameof(TotalHours));
               OnPropertyChanged(nameof(Hours));
            }

            OnPropertyChanged(nameof(TotalHours));
            OnPropertyChanged(nameof(Hours));

            OnPropertyChanged(nameof(TotalHours));
            OnPropertyChanged(nameof(Hours));

            OnPropertyChanged(nameof(TotalHours));
            OnPropertyChanged(nameof(Hours));
         }
      }

      public Guid CreatedById
      {
         get => _CreatedById;
         set
         {
            if (_CreatedById == value) { return; }

            _CreatedById = value;

            OnPropertyChanged(nameof(CreatedById));
            OnPropertyChanged(nameof(CreatedById));

            OnPropertyChanged(nameof(CreatedById));

            OnPropertyChanged(nameof(CreatedById));
         }
      }

      public DateTimeOffset CreatedDateTime
      {
         get => _CreatedDateTime;
         set
         {
            if (_CreatedDateTime == value) { return; }

            _CreatedDateTime = value;

            OnPropertyChanged(nameof(CreatedDateTime));
            OnPropertyChanged(nameof(CreatedDateTime));

            OnPropertyChanged(nameof(CreatedDateTime));

            OnPropertyChanged(nameof(CreatedDateTime));
         }
      }

      public Guid UpdatedById
      {
         get => _UpdatedById;
         set
         {
            if (_UpdatedById == value) { return; }

            _UpdatedById = value;

            OnPropertyChanged(nameof(UpdatedById));
            OnPropertyChanged(nameof(UpdatedById));

            OnPropertyChanged(nameof(UpdatedById));

            OnPropertyChanged(nameof(UpdatedById));
         }
      }

      public DateTimeOffset UpdatedDateTime
      {
         get => _UpdatedDateTime;
         set
         {
            if (_UpdatedDateTime == value) { return; }

            _UpdatedDateTime = value;

            OnPropertyChanged(nameof(UpdatedDateTime));
            OnPropertyChanged(nameof(UpdatedDateTime));

            OnPropertyChanged(nameof(UpdatedDateTime));

            OnPropertyChanged(nameof(UpdatedDateTime));
         }
      }

      [Ignore]
      public string LastUpdatedBy
      {
         get => _updatedBy;
         set
         {
            if (string.Equals(_updatedBy, value, StringComparison.Ordinal)) { return; }

            _updatedBy = value;

            OnPropertyChanged(nameof(LastUpdatedBy));
            OnPropertyChanged(nameof(LastUpdatedBy));

            OnPropertyChanged(nameof(LastUpdatedBy));

            OnPropertyChanged(nameof(LastUpdatedBy));
         }
      }

      [Ignore]
      public string OrgOrContactName
      {
         get => _orgOrContactName;
         set
         {
            if (string.Equals(_orgOrContactName, value, StringComparison.Ordinal)) { return; }

            _orgOrContactName = value;

            OnPropertyChanged(nameof(OrgOrContactName));
            OnPropertyChanged(nameof(OrgOrContactName));

            OnPropertyChanged(nameof(OrgOrContactName));

            OnPropertyChanged(nameof(OrgOrContactName));
         }
      }

      [Ignore]
      public IEnumerable<Attachment> Attachments
      {
         get => _attachments;
         set
         {
            // The static object.Equals compares the current sequence with the new one; for most
            // sequence types this means the same reference.
            if (!Equals(Attachments, value))
            {
               _attachments = value;

               OnPropertyChanged(nameof(Attachments));
            }

            OnPropertyChanged(nameof(Attachments));

            OnPropertyChanged(nameof(Attachments));

            OnPropertyChanged(nameof(Attachments));
         }
      }

      /// <summary>
      /// Lifted multiplication of int? and double?: Quantity 3 and Hours 2.5 give 7.5; if either
      /// one is null, the result is null.
      /// </summary>
      [Ignore]
      public double? TotalHours => Quantity * Hours;

      #endregion Properties

      #region Events

      public event PropertyChangedEventHandler PropertyChanged;

      #endregion Events

      #region Methods

      public static DailyLogWork MapFromDto(DailyLogWorkDto workDto)
      {
         // When ExternalId is null, a new Guid becomes the ClientId, so mapping the same DTO twice
         // gives two instances that are not equal to each other.
         return new DailyLogWork()
         {
            Id = workDto.Id,
            ClientId = workDto.ExternalId ?? Guid.NewGuid(),
            DailyLogId = workDto.DailyLogId,
            EnterpriseId = workDto.EnterpriseId,
            GlobalUserId = workDto.GlobalUserId,
            OrganizationId = (int?)workDto.OrganizationId,
            Description = workDto.Description,
            Hours = workDto.Hours,
            Quantity = workDto.Quantity,
            CreatedById = workDto.CreatedById,
            CreatedDateTime = workDto.CreatedDateTime,
            UpdatedById = workDto.UpdatedById,
            UpdatedDateTime = workDto.UpdatedDateTime
         };
      }

      /// <summary>
      /// ClientId goes back out as ExternalId, which MapFromDto reads on the way in, so an entry
      /// keeps its identity across a round trip. The display-only properties are not sent.
      /// </summary>
      public static DailyLogWorkDto MapToDto(DailyLogWork workLog)
      {
         return new DailyLogWorkDto()
         {
            Id = workLog.Id,
            ExternalId = workLog.ClientId,
            DailyLogId = workLog.DailyLogId,
            EnterpriseId = workLog.EnterpriseId,
            GlobalUserId = workLog.GlobalUserId,
            OrganizationId = workLog.OrganizationId,
            Description = workLog.Description,
            Hours = workLog.Hours,
            Quantity = workLog.Quantity,
            CreatedById = workLog.CreatedById,
            CreatedDateTime = workLog.CreatedDateTime,
            UpdatedById = workLog.UpdatedById,
            UpdatedDateTime = workLog.UpdatedDateTime
         };
      }

      /// <summary>
      /// Tells whether the given Organization or Contact is the one this work entry is linked to.
      /// </summary>
      public static bool IsOrgOrContactEqualToWorkLogOrgOrContact(DailyLogWork workLog, ModelBase orgOrContact)
      {
         // Two nulls count as a match.
         if (workLog == null && orgOrContact == null)
         {
            return true;
         }

         // A failed cast or a null operand gives null, and lifted == treats null == null as true.
         // With a Contact, only the GlobalUserIds need to match; with an Organization,
         // OrganizationId must equal its Id.
         if ((workLog?.GlobalUserId == (orgOrContact as Contact)?.GlobalUserId) || (workLog?.OrganizationId == (orgOrContact as Organization)?.Id))
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Assigns through the setters, so each changed value raises PropertyChanged. The
      /// pending-send, pending-delete and send-error state comes across too, but LastUpdatedBy,
      /// OrgOrContactName and Attachments stay unchanged.
      /// </summary>
      public void Copy(DailyLogWork workLog)
      {
         Id = workLog.Id;
         ClientId = workLog.ClientId;
         DailyLogId = workLog.DailyLogId;
         DailyLogClientId = workLog.DailyLogClientId;
         EnterpriseId = workLog.EnterpriseId;
         GlobalUserId = workLog.GlobalUserId;
         OrganizationId = workLog.OrganizationId;
         Description = workLog.Description;
         Hours = workLog.Hours;
         Quantity = workLog.Quantity;
         CreatedById = workLog.CreatedById;
         CreatedDateTime = workLog.CreatedDateTime;
         UpdatedById = workLog.UpdatedById;
         UpdatedDateTime = workLog.UpdatedDateTime;
         IsPendingDelete = workLog.IsPendingDelete;
         IsPendingSend = workLog.IsPendingSend;
         HasSendError = workLog.HasSendError;
         SendErrorText = workLog.SendErrorText;
      }

      /// <summary>
      /// Sets one link and clears the other. An Organization sets OrganizationId and makes
      /// GlobalUserId null; a Contact does the reverse; any other value, or null, clears both.
      /// </summary>
      public void SetOrganizationOrContactId(ModelBase orgOrContact)
      {
         OrganizationId = (orgOrContact as Organization)?.Id;
         GlobalUserId = (orgOrContact as Contact)?.GlobalUserId;
      }

      /// <summary>
      /// Identity is ClientId alone, so entries that differ in Id, hours or any other field still
      /// count as equal.
      /// </summary>
      public bool Equals(DailyLogWork other)
      {
         return ClientId == other.ClientId;
      }

      public override bool Equals(object obj)
      {
         return (obj is DailyLogWork other) && Equals(other);
      }

      /// <summary>
      /// Hashes the same ClientId that Equals compares, which keeps hash-based collections
      /// consistent with equality.
      /// </summary>
      public override int GetHashCode()
      {
         return ClientId.GetHashCode();
      }

      /// <summary>
      /// Produces text such as "&lt;ClientId&gt;:42 -- 3:2.5" for Id 42, Quantity 3 and Hours 2.5.
      /// Null quantities or hours appear as empty text.
      /// </summary>
      public override string ToString()
      {
         return $"{ClientId}:{Id} -- {Quantity}:{Hours}";
      }

      protected void OnPropertyChanged(string propertyName)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }

      #endregion Methods
   }
}
