/*
 * Extends FormElement with the template, enterprise, business unit and project identifiers that
 * tie a form element to a template. Each is a property that calls OnPropertyChanged only when its
 * value really changes. Equality and hashing use the inherited Id together with TemplateId, so one
 * element Id under two templates counts as two distinct objects.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using SQLite;

namespace Field.Models {
  /// <summary>
  /// Represents a TemplateFormElement
  /// </summary>
  public class TemplateFormElement : FormElement {
    // Database table name
    public const string TableName = nameof(TemplateFormElement);

    // CONSTRUCTORS
    public TemplateFormElement() { }

    // MEMBERS
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Guid templateId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isActive;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int enterpriseId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long businessUnitId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int projectId;

    /// <summary>
    /// The template identity
    /// </summary>
    public Guid TemplateId {
      get => templateId;
      // Comparing before assigning keeps a write of the same value, such as setting an unchanged
      // Guid again, from raising a change notification; every setter below follows this pattern.
      set {
        if (templateId == value) return;
        templateId = value;
        OnPropertyChanged(nameof(TemplateId));
      }
    }
    /// <summary>
    /// Indicates if the current FormElement is Active
    /// </summary>
    public bool IsActive {
      get => isActive;
      set {
        if (isActive == value) return;
        isActive = value;
        OnPropertyChanged(nameof(IsActive));
      }
    }
    /// <summary>
    /// The Org Id
    /// </summary>
    public int EnterpriseId {
      get => enterpriseId;
      set {
        if (enterpriseId == value) return;
        enterpriseId = value;
        OnPropertyChanged(nameof(EnterpriseId));
      }
    }
    /// <summary>
    /// The business unit identity
    /// </summary>
    public long BusinessUnitId {
      get => businessUnitId;
      set {
        if (businessUnitId == value) return;
        businessUnitId = value;
        OnPropertyChanged(nameof(BusinessUnitId));
      }
    }
    /// <summary>
    /// The Pc Project Id
    /// </summary>
    public int ProjectId {
      get => projectId;
      set {
        if (projectId == value) return;
        projectId = value;
        OnPropertyChanged(nameof(ProjectId));
      }
    }

    // METHODS
    public override bool Equals(object obj) {
      // The as cast gives null for null or any object that is not a TemplateFormElement, so such
      // arguments return false instead of reaching the typed Equals.
      var other = obj as TemplateFormElement;
      return other != null && Equals(other);
    }
    public override int GetHashCode() {
      // Combines both equality keys, so objects that are equal under Equals(TemplateFormElement)
      // always hash alike; for example, an Id hash of 3 and a TemplateId hash of 5 give 3*17+5 =
      // 56.
      return Id.GetHashCode() * 17 + TemplateId.GetHashCode();
    }
    public bool Equals(TemplateFormElement other) {
      return Id == other.Id
        && TemplateId == other.TemplateId;
    }
  }

}
