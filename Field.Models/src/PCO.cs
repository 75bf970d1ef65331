using System;
using Field.Models.Interfaces;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// A change order (potential change order) of a project as the edit screens and the push use
	/// it; the list shows PCOView rows. Id is the server's id. The contract, status and type are
	/// kept as display text with their lookup ids. SignalRMessageId is set while the app waits for
	/// the server's SignalR answer to a push.
	/// </summary>
	[Table(TableName)]
	public class PCO : OfflineModelBase, IProjectItemModel
	{
		public const string TableName = "PCO";

		public Guid Id { get; set; }
		public int EnterpriseId { get; set; }
		public long BusinessUnitId { get; set; }
		public int ProjectId { get; set; }
		public string Number { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public DateTime? OriginationDate { get; set; }
		public string Priority { get; set; }
		public decimal? Rom { get; set; }
		public string Source { get; set; }
		public string Contract { get; set; }
		public Guid? ContractId { get; set; }
		public string Status { get; set; }
		public Guid? StatusId { get; set; }
		public string Type { get; set; }
		public Guid? TypeId { get; set; }
		public string ErpKeyMapping { get; set; }
		public bool IsCommitted { get; set; }
		public DateTime UpdatedDate { get; set; }
		public Guid? SignalRMessageId { get; set; }
	}
}
