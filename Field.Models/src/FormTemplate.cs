using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using SQLite;

namespace Field.Models
{
#pragma warning disable CS0660 // Type defines operator == or operator != but does not override Object.Equals(object o)
#pragma warning disable CS0661 // Type defines operator == or operator != but does not override Object.GetHashCode()
	/// <summary>
	/// A FormTemplate represents a template that a user will use to submit form instances.
	/// </summary>
	[Table("FormTemplate")]
	public class FormTemplate : OfflineModelBase, IEquatable<FormTemplate>
	{
		/// <summary>
		/// The name of this table in the sqlite database
		/// </summary>
		public const string TableName = "FormTemplate";

		/// <summary>
		/// Every setter below returns early when the new value equals the current one, so
		/// PropertyChanged is raised only on a real change and re-applying the same stored row
		/// raises no events.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _NewInstanceVersionsMustAdhere;
		/// <summary>
		/// ProjectId is an int here while EnterpriseId is a long; the same field in
		/// GeneratePdfSession uses the opposite widths, so values copied between the two models
		/// need a cast.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _ProjectId;
		/// <summary>
		/// Stored as long, while GeneratePdfSession keeps EnterpriseId as int; assigning this value
		/// there needs an explicit narrowing cast, and values above int.MaxValue would not fit.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _EnterpriseId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _CategoryId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _EnableWorkflow;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _Active;
		/// <summary>
		/// Name, ETag, CategoryName and AssignableRoles compare ordinally, so "Form" and "form"
		/// count as different values and a case-only change still raises PropertyChanged; null and
		/// null count as equal.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _Name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _IsLatestVersion;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _TemplateVersionId;
		/// <summary>
		/// The backing field is spelled _Etag while the property and column are ETag; the property
		/// name is what SQLite-net maps and what change notifications report.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _Etag;
		/// <summary>
		/// DateTimeOffset.Equals compares the instant only, so setting the same moment with a
		/// different offset is treated as no change and the stored offset is kept.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset _ModifiedDateTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset _CreatedDateTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _ModifiedByUserId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _TemplateInstanceCount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _FormElementCount;
		/// <summary>
		/// CategoryName is the only mapped property here without the naming suppressions; its
		/// column name still comes from the Column attribute.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _CategoryName;
		/// <summary>
		/// ActionAuthorization is kept as a raw long; this class gives it no meaning, so any
		/// decoding of its value is left to the code that reads it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _ActionAuthorization;
		/// <summary>
		/// AssignableRoles is a plain string column; its format is not interpreted in this model.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _AssignableRoles;

		/// <summary>
		/// Represents the diagnostic setting flag for the FormTemplate, NewInstanceVersionsMustAdhere, which will be used by the API to decide to use the latest TemplateVersion of a Template, or to use the latest TemplateVersion associated to a 
		/// FormInstances
		/// </summary>
		[SQLite.Column("NewInstanceVersionsMustAdhere")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public bool NewInstanceVersionsMustAdhere { get => _NewInstanceVersionsMustAdhere; set { if (_NewInstanceVersionsMustAdhere == value) return; _NewInstanceVersionsMustAdhere = value; OnPropertyChanged(nameof(NewInstanceVersionsMustAdhere)); } }

		/// <summary>
		/// Represents the project that the FormTemplate is associated with
		/// </summary>
		[SQLite.Column("ProjectId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public int ProjectId { get => _ProjectId; set { if (_ProjectId == value) return; _ProjectId = value; OnPropertyChanged(nameof(ProjectId)); } }

		/// <summary>
		/// Represents the enterprise that the FormTemplate is associated with
		/// </summary>
		[SQLite.Column("EnterpriseId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public long EnterpriseId { get => _EnterpriseId; set { if (_EnterpriseId == value) return; _EnterpriseId = value; OnPropertyChanged(nameof(EnterpriseId)); } }

		/// <summary>
		/// Represents the category that the FormTemplate will be a part of
		/// </summary>
		[SQLite.Column("CategoryId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public Guid CategoryId { get => _CategoryId; set { if (_CategoryId == value) return; _CategoryId = value; OnPropertyChanged(nameof(CategoryId)); } }

		/// <summary>
		/// Represents the Diagnostic setting that tells the template to use a workflow or not
		/// </summary>
		[SQLite.Column("EnableWorkflow")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public bool EnableWorkflow { get => _EnableWorkflow; set { if (_EnableWorkflow == value) return; _EnableWorkflow = value; OnPropertyChanged(nameof(EnableWorkflow)); } }

		/// <summary>
		/// Represents if the Form Template is active or not
		/// </summary>
		[SQLite.Column("Active")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public bool Active { get => _Active; set { if (_Active == value) return; _Active = value; OnPropertyChanged(nameof(Active)); } }

		/// <summary>
		/// Represents the friendly template name that will be used in the application
		/// </summary>
		[SQLite.Column("Name")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public string Name { get => _Name; set { if (string.Equals(_Name, value, StringComparison.Ordinal)) return; _Name = value; OnPropertyChanged(nameof(Name)); } }

		/// <summary>
		/// Tells the application if this Templates version is the latest version of this template, and is used.  When this is true (1), the application will let users only use this version of the Template.
		/// </summary>
		[SQLite.Column("IsLatestVersion")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public bool IsLatestVersion { get => _IsLatestVersion; set { if (_IsLatestVersion == value) return; _IsLatestVersion = value; OnPropertyChanged(nameof(IsLatestVersion)); } }

		/// <summary>
		/// Represents the TemplateVersion of this FormTemplate (the current template structure) that represents the current version.  This is used to link a FormTemplate to FormInstances
		/// </summary>
		[SQLite.Column("TemplateVersionId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public Guid TemplateVersionId { get => _TemplateVersionId; set { if (_TemplateVersionId == value) return; _TemplateVersionId = value; OnPropertyChanged(nameof(TemplateVersionId)); } }

		/// <summary>
		/// Represents the ETag value of the form template in the database
		/// </summary>
		[SQLite.Column("ETag")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public string ETag { get => _Etag; set { if (string.Equals(_Etag, value, StringComparison.Ordinal)) return; _Etag = value; OnPropertyChanged(nameof(ETag)); } }

		/// <summary>
		/// Represents the date and time that the form template was last modified on the server
		/// </summary>
		[SQLite.Column("ModifiedDateTime")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public DateTimeOffset ModifiedDateTime { get => _ModifiedDateTime; set { if (DateTimeOffset.Equals(_ModifiedDateTime, value)) return; _ModifiedDateTime = value; OnPropertyChanged(nameof(ModifiedDateTime)); } }

		/// <summary>
		/// Represents the date and time that the form template was created on the server
		/// </summary>
		[SQLite.Column("CreatedDateTime")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public DateTimeOffset CreatedDateTime { get => _CreatedDateTime; set { if (DateTimeOffset.Equals(_CreatedDateTime, value)) return; _CreatedDateTime = value; OnPropertyChanged(nameof(CreatedDateTime)); } }

		/// <summary>
		/// Represents the user that modified the form template on the server
		/// </summary>
		[SQLite.Column("ModifiedByUserId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public Guid ModifiedByUserId { get => _ModifiedByUserId; set { if (_ModifiedByUserId == value) return; _ModifiedByUserId = value; OnPropertyChanged(nameof(ModifiedByUserId)); } }

		/// <summary>
		/// Represents the number of form instances submitted to our current application in this form template
		/// </summary>
		[SQLite.Column("TemplateInstanceCount")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public int TemplateInstanceCount { get => _TemplateInstanceCount; set { if (_TemplateInstanceCount == value) return; _TemplateInstanceCount = value; OnPropertyChanged(nameof(TemplateInstanceCount)); } }

		/// <summary>
		/// Represents the number of form elements in the form instance, which is used for validation
		/// </summary>
		[SQLite.Column("FormElementCount")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public int FormElementCount { get => _FormElementCount; set { if (_FormElementCount == value) return; _FormElementCount = value; OnPropertyChanged(nameof(FormElementCount)); } }

		/// <summary>
		/// Represents the category name of the form template
		/// </summary>
		[SQLite.Column("CategoryName")]
		public string CategoryName { get => _CategoryName; set { if (string.Equals(_CategoryName, value, StringComparison.Ordinal)) return; _CategoryName = value; OnPropertyChanged(nameof(CategoryName)); } }

		/// <summary>
		/// Represents the valid actions the app can allow in a saved FormInstance depending on if the FormTemplate is associated to a Workflow
		/// </summary>
		[SQLite.Column("ActionAuthorization")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public long ActionAuthorization { get => _ActionAuthorization; set { if (_ActionAuthorization == value) return; _ActionAuthorization = value; OnPropertyChanged(nameof(ActionAuthorization)); } }

		/// <summary>
		/// Represents the valid Assignable Roles the app can allow in a saved FormInstance depending on if the FormTemplate is associated to a Workflow
		/// </summary>
		[SQLite.Column("AssignableRoles")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public string AssignableRoles { get => _AssignableRoles; set { if (string.Equals(_AssignableRoles, value, StringComparison.Ordinal)) return; _AssignableRoles = value; OnPropertyChanged(nameof(AssignableRoles)); } }

		/// <inheritdoc />
		public bool Equals(FormTemplate other) => !(other is null) && ClientId == other.ClientId;
	}
#pragma warning restore CS0661 // Type defines operator == or operator != but does not override Object.GetHashCode()
#pragma warning restore CS0660 // Type defines operator == or operator != but does not override Object.Equals(object o)
}
