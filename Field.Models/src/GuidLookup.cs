/*
 * The Table attribute maps rows to the GuidLookup table, each row holding one Guid in Id alongside
 * whatever ModelBase maps.
 */
using System;
using System.Diagnostics;
using SQLite;

namespace Field.Models
{
#pragma warning disable CS0660 // Type defines operator == or operator != but does not override Object.Equals(object o)
#pragma warning disable CS0661 // Type defines operator == or operator != but does not override Object.GetHashCode()
	/// <summary>
	/// Used for searching FormInstanceClientIds
	/// </summary>
	[Table("GuidLookup")]
	public class GuidLookup : ModelBase
	{
		/// <summary>
		/// Table name for SqLite
		/// </summary>
		public const string TableName = "GuidLookup";

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _Id;

		/// <summary>
		/// The setter returns early on an equal value, so OnPropertyChanged fires only when the
		/// Guid actually changes.
		/// </summary>
		public Guid Id { get => _Id; set { if (_Id == value) return; _Id = value; OnPropertyChanged(nameof(Id)); } }
	}
#pragma warning restore CS0661 // Type defines operator == or operator != but does not override Object.GetHashCode()
#pragma warning restore CS0660 // Type defines operator == or operator != but does not override Object.Equals(object o)
}
