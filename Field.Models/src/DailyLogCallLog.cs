using System;
using System.Collections.Generic;
using Field.DTOs;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// A phone call noted in a daily log. A log not yet on the server is found through
	/// DailyLogClientId. The last-updated name and the attachments are no columns.
	/// </summary>
	[Table(TableName)]
	public class DailyLogCallLog : OfflineModelBase
	{
		public const string TableName = "DailyLogCallLog";

		public long Id { get; set; }
		public long DailyLogId { get; set; }
		public Guid DailyLogClientId { get; set; }
		public string Caller { get; set; }
		public string Description { get; set; }
		public TimeSpan CallTime { get; set; }
		public int? DurationMinutes { get; set; }
		public bool IsOutgoing { get; set; }
		public int EnterpriseId { get; set; }
		public Guid CreatedById { get; set; }
		public DateTimeOffset CreatedDateTime { get; set; }
		public Guid UpdatedById { get; set; }
		public DateTimeOffset UpdatedDateTime { get; set; }

		[Ignore]
		public string LastUpdatedUser { get; set; }

		[Ignore]
		public List<Attachment> Attachments { get; set; }

		/// <summary>
		/// The client id goes through GetOrCreateClientId; DailyLogClientId is left for the caller.
		/// </summary>
		public static DailyLogCallLog MapFromDto(DailyLogCallLogDto dto)
		{
			return new DailyLogCallLog
			{
				ClientId = GetOrCreateClientId(dto.ClientId),
				Id = dto.Id,
				DailyLogId = dto.DailyLogId,
				Caller = dto.Caller,
				Description = dto.Description,
				CallTime = dto.CallTime,
				DurationMinutes = dto.DurationMinutes,
				IsOutgoing = dto.IsOutgoing,
				EnterpriseId = dto.EnterpriseId,
				CreatedById = dto.CreatedById,
				CreatedDateTime = dto.CreatedDateTime,
				UpdatedById = dto.UpdatedById,
				UpdatedDateTime = dto.UpdatedDateTime
			};
		}

		public static DailyLogCallLogDto MapToDto(DailyLogCallLog callLog)
		{
			return new DailyLogCallLogDto
			{
				ClientId = callLog.ClientId,
				Id = callLog.Id,
				DailyLogId = callLog.DailyLogId,
				Caller = callLog.Caller,
				Description = callLog.Description,
				CallTime = callLog.CallTime,
				DurationMinutes = callLog.DurationMinutes,
				IsOutgoing = callLog.IsOutgoing,
				EnterpriseId = callLog.EnterpriseId,
				CreatedById = callLog.CreatedById,
				CreatedDateTime = callLog.CreatedDateTime,
				UpdatedById = callLog.UpdatedById,
				UpdatedDateTime = callLog.UpdatedDateTime
			};
		}

		/// <summary>
		/// Copies the data, the display name and the send flags; attachments are not copied.
		/// </summary>
		public void Copy(DailyLogCallLog other)
		{
			ClientId = other.ClientId;
			Id = other.Id;
			DailyLogId = other.DailyLogId;
			DailyLogClientId = other.DailyLogClientId;
			Caller = other.Caller;
			Description = other.Description;
			CallTime = other.CallTime;
			DurationMinutes = other.DurationMinutes;
			IsOutgoing = other.IsOutgoing;
			EnterpriseId = other.EnterpriseId;
			CreatedById = other.CreatedById;
			CreatedDateTime = other.CreatedDateTime;
			UpdatedById = other.UpdatedById;
			UpdatedDateTime = other.UpdatedDateTime;
			LastUpdatedUser = other.LastUpdatedUser;
			CopySyncState(other);
		}
	}
}
