using System;

namespace Field.Models
{
	/// <summary>
	/// Server version record. Equality compares only Version, ordinally and case-sensitively; Id
	/// plays no part.
	/// </summary>
	[SQLite.Table(TableName)]
	public class BackendVersion : ModelBase, IEquatable<BackendVersion>
	{
		public const string TableName = "BackendVersion";

		int _id;
		/// <summary>
		/// Gets or sets the ID.
		/// </summary>
		public int Id
		{
			get => _id;
			set
			{
				if(_id != value)
				{
					_id = value;
					OnPropertyChanged();
				}
			}
		}

		string _version;
		/// <summary>
		/// Gets or sets the service version.
		/// </summary>
		public string Version
		{
			get => _version;
			set
			{
				if (!string.Equals(_version, value, StringComparison.Ordinal))
				{
					_version = value;
					OnPropertyChanged();
				}
			}
		}

		public bool Equals(BackendVersion other)
		{
			return Version == other.Version;
		}
	}
}
