using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Field.DTOs.Enums;
using Field.Models.Enums;
using Field.Models.Interfaces;
using SQLite;

namespace Field.Models
{
#pragma warning disable CS0660 // Type defines operator == or operator != but does not override Object.Equals(object o)
#pragma warning disable CS0661 // Type defines operator == or operator != but does not override Object.GetHashCode()
	/// <summary>
	/// A GeneratePdfSession represents the request to generate a PDF of a certain form instance or work item 
	/// </summary>
	[Table("GeneratePdfSession")]
	public class GeneratePdfSession : ModelBase, IProjectItemModel
	{
		/// <summary>
		/// The name of this table in the database
		/// </summary>
		public const string TableName = "GeneratePdfSession";

		/// <summary>
		/// EnterpriseId is int here but long in FormTemplate, and ProjectId is int in both; keep
		/// these widths in mind when filling a session from a template.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _EnterpriseId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _BusinessUnitId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _ProjectId;
		/// <summary>
		/// ItemId holds the server id and ItemClientId the client Guid of the same item; ItemType
		/// says whether it is a form instance or a work item, so read all three together.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _ItemId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _ItemClientId;
		/// <summary>
		/// ItemType has no IDE1006 suppression, unlike its neighbours; its column mapping still
		/// comes from the Column attribute.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private WorkItemEntityType _ItemType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _FileName;
		/// <summary>
		/// Status compares enum values with ==, so assigning the current status raises no
		/// PropertyChanged and cannot signal a repeated state.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private PdfSessionStatus _Status;
		/// <summary>
		/// MessageId below has no backing field; it reads and writes the inherited ClientId, which
		/// is why it is marked Ignore and is not stored as a separate column.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _Url;

		/// <summary>
		/// Represents the message ID of the PDF session
		/// </summary>
		[Ignore]
		public Guid MessageId    { get => ClientId;                       set { if (MessageId == value)   return; ClientId                     = value; OnPropertyChanged(nameof(MessageId)); } }

		/// <summary>
		/// Represents the Enterprise from which the PDF should be generated
		/// </summary>
		[SQLite.Column("EnterpriseId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public int EnterpriseId { get => _EnterpriseId; set { if (_EnterpriseId == value) return; _EnterpriseId = value; OnPropertyChanged(nameof(EnterpriseId)); } }

		/// <summary>
		/// Represents the BusinessUnit from which the PDF should be generated
		/// </summary>
		[SQLite.Column("BusinessUnitId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public long BusinessUnitId { get => _BusinessUnitId; set { if (_BusinessUnitId == value) return; _BusinessUnitId = value; OnPropertyChanged(nameof(BusinessUnitId)); } }

		/// <summary>
		/// Represents the project from which the PDF should be generated
		/// </summary>
		[SQLite.Column("ProjectId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public int ProjectId { get => _ProjectId; set { if (_ProjectId == value) return; _ProjectId = value; OnPropertyChanged(nameof(ProjectId)); } }

		/// <summary>
		/// Represents the ServerId of the PDF to be generated, could be that of a Form Instance ServerId or Work Item ServerId
		/// </summary>
		[SQLite.Column("ItemId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public long ItemId { get => _ItemId; set { if (_ItemId == value) return; _ItemId = value; OnPropertyChanged(nameof(ItemId)); } }

		/// <summary>
		/// Represents the Client Id of the PDF to be generated, could be that of a Form Instance ServerId or Work Item ServerId
		/// </summary>
		[SQLite.Column("ItemClientId")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public Guid ItemClientId { get => _ItemClientId; set { if (_ItemClientId == value) return; _ItemClientId = value; OnPropertyChanged(nameof(ItemClientId)); } }

		/// <summary>
		/// Represents the type of Item the PDF is for, could be that of a Form Instance or Work Item
		/// </summary>
		[SQLite.Column("ItemType")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		public WorkItemEntityType ItemType { get => _ItemType; set { if (_ItemType == value) return; _ItemType = value; OnPropertyChanged(nameof(ItemType)); } }

		/// <summary>
		/// Represents the optional given file name of the PDF session
		/// </summary>
		[SQLite.Column("FileName")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public string FileName { get => _FileName; set { if (string.Equals(_FileName, value, StringComparison.Ordinal)) return; _FileName = value; OnPropertyChanged(nameof(FileName)); } }

		/// <summary>
		/// Represents the status of the PDF session
		/// </summary>
		[SQLite.Column("Status")]
		public PdfSessionStatus Status { get => _Status; set { if (_Status == value) return; _Status = value; OnPropertyChanged(nameof(Status)); } }

		/// <summary>
		/// Represents the signed URL of the PDF session when generating
		/// </summary>
		[SQLite.Column("Url")]
		[SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This must match the same name in the database")]
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This must match the same name in the database")]
		public string Url { get => _Url; set { if (string.Equals(_Url, value, StringComparison.Ordinal)) return; _Url = value; OnPropertyChanged(nameof(Url)); } }
	}
#pragma warning restore CS0661 // Type defines operator == or operator != but does not override Object.GetHashCode()
#pragma warning restore CS0660 // Type defines operator == or operator != but does not override Object.Equals(object o)
}
