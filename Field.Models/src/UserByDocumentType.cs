/*
 * Maps one SQLite table row that links a project setting of a given work item entity type and a
 * document type to an assignment within an enterprise. The assignment is named by AssignmentId and
 * AssignmentType. Each property compares before storing and calls OnPropertyChanged only on a real
 * change. Equality and hashing rest solely on Id.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using SQLite;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Models.Enums;
using Newtonsoft.Json;

namespace Field.Models {
  /// <summary>
  /// Represents a user assigned to project settings filtered by document type.
  /// </summary>
  [Table(nameof(UserByDocumentType))]
  public class UserByDocumentType : OfflineModelBase, IEquatable<UserByDocumentType> {
    // The Database Table name
    public const string TableName = nameof(UserByDocumentType);

    // MEMBERS
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long projectSettingId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private WorkItemEntityType projectSettingType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long documentTypeId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int enterpriseId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Guid assignmentId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private short assignmentType;

    public long Id {
      get => id;
      set {
        // Returning early when the value is unchanged avoids a redundant change notification;
        // every setter in this class follows this pattern.
        if (id == value) return;
        id = value;
        OnPropertyChanged(nameof(Id));
      }
    }

    public long ProjectSettingId {
      get => projectSettingId;
      set {
        if (projectSettingId == value) return;
        projectSettingId = value;
        OnPropertyChanged(nameof(ProjectSettingId));
      }
    }

    public WorkItemEntityType ProjectSettingType {
      get => projectSettingType;
      set {
        if (projectSettingType == value) return;
        projectSettingType = value;
        OnPropertyChanged(nameof(ProjectSettingType));
      }
    }

    public long DocumentTypeId {
      get => documentTypeId;
      set {
        if (documentTypeId == value) return;
        documentTypeId = value;
        OnPropertyChanged(nameof(DocumentTypeId));
      }
    }

    public int EnterpriseId {
      get => enterpriseId;
      set {
        if (enterpriseId == value) return;
        enterpriseId = value;
        OnPropertyChanged(nameof(EnterpriseId));
      }
    }

    public Guid AssignmentId {
      get => assignmentId;
      set {
        if (assignmentId == value) return;
        assignmentId = value;
        OnPropertyChanged(nameof(AssignmentId));
      }
    }

    /// <summary>
    /// AssignmentType is stored as a raw short rather than an enum, so any short value is accepted
    /// and none is checked here.
    /// </summary>
    public short AssignmentType {
      get => assignmentType;
      set {
        if (assignmentType == value) return;
        assignmentType = value;
        OnPropertyChanged(nameof(AssignmentType));
      }
    }

    public bool Equals(UserByDocumentType other) {
      // Only Id is compared, so two rows with the same Id but different setting, document type or
      // assignment values count as equal. Instances that still hold the default Id of 0 all equal
      // each other.
      return Id == other.Id;
    }

    public override bool Equals(object obj) {
      // The as cast turns null or any object of another type into null, which returns false before
      // the typed overload runs.
      var other = obj as UserByDocumentType;
      return other != null && Equals(other);
    }
    public override int GetHashCode() {
      // Hashing Id alone keeps the hash consistent with Equals, which compares nothing else.
      return Id.GetHashCode();
    }
  }
}
