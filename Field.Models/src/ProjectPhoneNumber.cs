using System;
using Field.DTOs;
using Field.Models.Enums;
using SQLite;
using System.Diagnostics;

namespace Field.Models
{
	/// <summary>
	/// Project Phone Number Data Access Object
	/// </summary>
	[Table(TableName)]
	public class ProjectPhoneNumber : ModelBase, IEquatable<ProjectPhoneNumber>
	{
		/// <summary>
		/// The object name that is used to create tables in RDBMS
		/// </summary>
		public const string TableName = "ProjectPhoneNumber";
		
		#region Private Fields
		/// <summary>
		/// Hidden in the debugger so that each value shows once, through its property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _projectId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _globalProjectId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private PhoneNumberType _phoneNumberTypeId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _number;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _extension;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _enterpriseId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _globalEnterpriseId;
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
				// Returning early keeps listeners from hearing about assignments that leave the
				// value as it was. This includes the defaults assigned while a new record is
				// mapped.
				if (_id == value)
					return;

				_id = value;
				OnPropertyChanged(nameof(Id));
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
		/// Gets or sets the global project identifier.
		/// </summary>
		/// <value>The global project identifier.</value>
		public int? GlobalProjectId
		{
			get => _globalProjectId;
			set
			{
				// With two arguments this binds to the static object.Equals, which boxes both
				// nullables. Null against null counts as unchanged, but null against 0 counts as a
				// change.
				if (Equals(GlobalProjectId, value))
					return;

				_globalProjectId = value;
				OnPropertyChanged(nameof(GlobalProjectId));
			}
		}

		/// <summary>
		/// Gets or sets the type of the phone number.
		/// </summary>
		/// <value>The type of the phone number.</value>
		public PhoneNumberType PhoneNumberTypeId
		{
			// MapFromDto casts the DTO number straight to this enum, and C# does not check that
			// cast. A number with no named member is stored and kept as it is.
			get => _phoneNumberTypeId;
			set
			{
				if (_phoneNumberTypeId == value)
					return;

				_phoneNumberTypeId = value;
				OnPropertyChanged(nameof(PhoneNumberTypeId));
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
				// The comparison is ordinal and null-sensitive. Replacing null with an empty
				// string, or changing only letter case, raises a change notification.
				if (string.Equals(_number, value, StringComparison.Ordinal))
					return;

				_number = value;
				OnPropertyChanged(nameof(Number));
			}
		}

		/// <summary>
		/// Gets or sets the extension.
		/// </summary>
		/// <value>The extension.</value>
		public string Extension
		{
			get => _extension;
			set
			{
				if (string.Equals(_extension, value, StringComparison.Ordinal))
					return;

				_extension = value;
				OnPropertyChanged(nameof(Extension));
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
		/// Gets or sets the global enterprise identifier.
		/// </summary>
		/// <value>The global enterprise identifier.</value>
		public int? GlobalEnterpriseId
		{
			get => _globalEnterpriseId;
			set
			{
				if (Equals(GlobalEnterpriseId, value))
					return;

				_globalEnterpriseId = value;
				OnPropertyChanged(nameof(GlobalEnterpriseId));
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Maps the data from single <see cref="ProjectPhoneNumberDto" /> DTO object to <see cref="ProjectPhoneNumber" /> DAO object.
		/// </summary>
		/// <returns>The new <see cref="ProjectPhoneNumber" /> DAO object.</returns>
		/// <param name="projectAddress">The <see cref="ProjectPhoneNumberDto" /> object to map.</param>
		public static ProjectPhoneNumber MapFromDto(ProjectPhoneNumberDto projectAddress) => new ProjectPhoneNumber
		{
			Id = projectAddress.Id,
			ProjectId = projectAddress.ProjectId,
			GlobalProjectId = projectAddress.GlobalProjectId,
			PhoneNumberTypeId = (PhoneNumberType)projectAddress.PhoneNumberTypeId,
			EnterpriseId = projectAddress.EnterpriseId,
			Number = projectAddress.Number,
			Extension = projectAddress.Extension,
			GlobalEnterpriseId = projectAddress.GlobalEnterpriseId
		};
		#endregion
		#region Equality members

		/// <summary>
		/// Determines whether the specified <see cref="ProjectPhoneNumber"/> is equal to the current <see cref="ProjectPhoneNumber"/>.
		/// </summary>
		/// <param name="other">The <see cref="ProjectPhoneNumber"/> to compare with the current <see cref="ProjectPhoneNumber"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="ProjectPhoneNumber"/> is equal to the current
		/// <see cref="ProjectPhoneNumber"/>; otherwise, <c>false</c>.</returns>
		public bool Equals(ProjectPhoneNumber other)
		{
			// Identity is the Id alone. Two records with the same Id are equal even when their
			// number, extension or type differ, and two records still holding the default Id of 0
			// are equal to each other.
			return other != null && Id == other.Id;
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="ProjectPhoneNumber"/>.
		/// </summary>
		/// <param name="obj">The <see cref="object"/> to compare with the current <see cref="ProjectPhoneNumber"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current
		/// <see cref="ProjectPhoneNumber"/>; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			return obj is ProjectPhoneNumber other && Equals(other);
		}

		/// <summary>
		/// Serves as a hash function for a <see cref="ProjectPhoneNumber"/> object.
		/// </summary>
		/// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
		public override int GetHashCode()
		{
			// This must use the same member as Equals. If Id changes while the record is in a hash
			// set or is a dictionary key, it sits in the wrong bucket and can no longer be found.
			return Id.GetHashCode();
		}
		#endregion
	}
}
