using Field.Models.Enums;
using Field.Models.Interfaces;
using SQLite;
using System;
using System.Diagnostics;

namespace Field.Models
{
	/// <summary>
	/// Recent Record Data Access Object
	/// </summary>
	[Table(TableName)]
	public class RecentRecord : ModelBase, IEquatable<RecentRecord>, IProjectItemModel
	{
		/// <summary>
		/// The object name that is used to create tables in RDBMS
		/// </summary>
		public const string TableName = "RecentRecord";
		
		#region Private Fields
		/// <summary>
		/// Hidden in the debugger so that each value shows once, through its property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid _itemGuid;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _enterpriseId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long _businessUnitId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _projectId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long _entityType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _description;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _type;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _detail;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private FileIconType _fileIconType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _number;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTimeOffset _timeStamp;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _customModuleName;
		#endregion

		#region Fields Mapped in RDBMS Table

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public long Id
		{
			get => _id;
			set
			{
				if (_id == value)
					return;

				_id = value;
				OnPropertyChanged(nameof(Id));
			}
		}

		/// <summary>
		/// Gets or sets the item GUID.
		/// </summary>
		/// <value>The item GUID.</value>
		public Guid ItemGuid
		{
			get => _itemGuid;
			set
			{
				// Guids compare by value, so assigning Guid.Empty to a new record is not a change.
				if (_itemGuid == value)
					return;

				_itemGuid = value;
				OnPropertyChanged(nameof(ItemGuid));
			}
		}

		/// <summary>
		/// Gets or sets the enterprise identifier.
		/// </summary>
		/// <value>The enterprise identifier.</value>
		public int EnterpriseId
		{
			get => _enterpriseId;
			set
			{
				if (_enterpriseId == value)
					return;

				_enterpriseId = value;
				OnPropertyChanged(nameof(EnterpriseId));
			}
		}

		/// <summary>
		/// Gets or sets the business unit identifier.
		/// </summary>
		/// <value>The business unit identifier.</value>
		public long BusinessUnitId
		{
			get => _businessUnitId;
			set
			{
				if (_businessUnitId == value)
					return;

				_businessUnitId = value;
				OnPropertyChanged(nameof(BusinessUnitId));
			}
		}

		/// <summary>
		/// Gets or sets the project identifier.
		/// </summary>
		/// <value>The project identifier.</value>
		public int ProjectId
		{
			get => _projectId;
			set
			{
				if (_projectId == value)
					return;

				_projectId = value;
				OnPropertyChanged(nameof(ProjectId));
			}
		}

		/// <summary>
		/// Gets or sets the type of the object which is creating this recent record.
		/// </summary>
		/// <value>The type of the object.</value>
		public long EntityType
		{
			// This is a plain number, not an enum, and no check limits which values are stored.
			get => _entityType;
			set
			{
				if (_entityType == value)
					return;

				_entityType = value;
				OnPropertyChanged(nameof(EntityType));
			}
		}

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description
		{
			get => _description;
			set
			{
				if (string.Equals(_description, value, StringComparison.Ordinal))
					return;

				_description = value;
				OnPropertyChanged(nameof(Description));
			}
		}

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		public string Type
		{
			get => _type;
			set
			{
				if (string.Equals(_type, value, StringComparison.Ordinal))
					return;

				_type = value;
				OnPropertyChanged(nameof(Type));
			}
		}

		/// <summary>
		/// Gets or sets the detail.
		/// </summary>
		/// <value>The detail.</value>
		public string Detail
		{
			get => _detail;
			set
			{
				if (string.Equals(_detail, value, StringComparison.Ordinal))
					return;

				_detail = value;
				OnPropertyChanged(nameof(Detail));
			}
		}

		/// <summary>
		/// Gets or sets the file icon.
		/// </summary>
		/// <value>The file icon.</value>
		public FileIconType FileIconType
		{
			get => _fileIconType;
			set
			{
				if (_fileIconType == value)
					return;

				_fileIconType = value;
				OnPropertyChanged(nameof(FileIconType));
			}
		}

		/// <summary>
		/// Gets or sets the number.
		/// </summary>
		/// <value>The number.</value>
		public string Number
		{
			get => _number;
			set
			{
				if (string.Equals(_number, value, StringComparison.Ordinal))
					return;

				_number = value;
				OnPropertyChanged(nameof(Number));
			}
		}

		/// <summary>
		/// Gets or sets the time stamp.
		/// </summary>
		/// <value>The time stamp.</value>
		public DateTimeOffset TimeStamp
		{
			get => _timeStamp;
			set
			{
				// DateTimeOffset equality compares the instant, not the offset: 10:00 +02:00
				// equals 08:00 +00:00. Assigning the second after the first raises nothing, and
				// the stored offset stays +02:00.
				if (DateTimeOffset.Equals(_timeStamp, value))
					return;

				_timeStamp = value;
				OnPropertyChanged(nameof(TimeStamp));
			}
		}
		#endregion

		#region Fields Not Mapped in RDBMS Table

		/// <summary>
		/// Gets or sets the name of the custom module.
		/// </summary>
		/// <value>The name of the custom module.</value>
		[Ignore]
		public string CustomModuleName
		{
			// The Ignore attribute keeps this out of the SQLite-net table. A record read back from
			// the database has null here until code sets it again.
			get => _customModuleName;
			set
			{
				if (string.Equals(_customModuleName, value, StringComparison.Ordinal))
					return;

				_customModuleName = value;
				OnPropertyChanged(nameof(CustomModuleName));
			}
		}
		#endregion
		#region Equality members

		/// <summary>
		/// Determines whether the specified <see cref="RecentRecord"/> is equal to the current <see cref="RecentRecord"/>.
		/// </summary>
		/// <param name="other">The <see cref="RecentRecord"/> to compare with the current <see cref="RecentRecord"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="RecentRecord"/> is equal to the current
		/// <see cref="RecentRecord"/>; otherwise, <c>false</c>.</returns>
		public bool Equals(RecentRecord other)
		{
			// Identity is the item GUID, not the row Id. Two rows for the same item are equal even
			// with different Ids, timestamps or descriptions. Records whose ItemGuid was never set
			// all share Guid.Empty and so equal each other.
			return other != null && ItemGuid == other.ItemGuid;
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="RecentRecord"/>.
		/// </summary>
		/// <param name="obj">The <see cref="object"/> to compare with the current <see cref="RecentRecord"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current
		/// <see cref="RecentRecord"/>; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			return obj is RecentRecord other && Equals(other);
		}

		/// <summary>
		/// Serves as a hash function for a <see cref="RecentRecord"/> object.
		/// </summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
		public override int GetHashCode()
		{
			// This must follow ItemGuid, as Equals does. If ItemGuid changes while the record is
			// in a hash set or is a dictionary key, the record is stranded in the wrong bucket.
			return ItemGuid.GetHashCode();
		}
		#endregion
	}
}
