using Field.DTOs.Enums;
using Field.Models.Enums;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// The saved filter and sort of one list of a project, one row per list (entity type and
	/// sub-list). Filter holds the list's own filter object as JSON.
	/// </summary>
	[Table(TableName)]
	public class ListFilter : ModelBase
	{
		public const string TableName = "ListFilter";

		public int ProjectId { get; set; }
		public WorkItemEntityType EntityType { get; set; }
		public SubListType SubListType { get; set; }
		public string Filter { get; set; }
		public int SortBy { get; set; }
		public bool IsDecendingSort { get; set; }
	}
}
