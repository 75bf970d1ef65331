using System;
using System.Collections.Generic;
using Field.DTOs;
using Field.Models.Enums;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// An activity entry (accident, delivery, visitor) of a daily log. A log not yet on the server
	/// is found through DailyLogClientId. The last-updated names and the attachments are no
	/// columns: the repository and the service fill them.
	/// </summary>
	[Table(TableName)]
	public class DailyLogActivity : OfflineModelBase
	{
		public const string TableName = "DailyLogActivity";

		public long Id { get; set; }
		public long DailyLogId { get; set; }
		public Guid DailyLogClientId { get; set; }
		public DailyLogActivityType DailyLogActivityTypeId { get; set; }
		public string Description { get; set; }
		public string DescriptionHtml { get; set; }
		public int EnterpriseId { get; set; }
		public Guid CreatedById { get; set; }
		public DateTimeOffset CreatedDateTime { get; set; }
		public Guid UpdatedById { get; set; }
		public DateTimeOffset UpdatedDateTime { get; set; }

		[Ignore]
		public string LastUpdatedUser { get; set; }

		[Ignore]
		public string LastUpdatedOrg { get; set; }

		[Ignore]
		public List<Attachment> Attachments { get; set; }

		/// <summary>
		/// The server's ExternalId is the local ClientId; a missing one gets a new Guid.
		/// DailyLogClientId is left for the caller.
		/// </summary>
		public static DailyLogActivity MapFromDto(DailyLogActivityDto dto)
		{
			return new DailyLogActivity
			{
				Id = dto.Id,
				ClientId = dto.ExternalId ?? Guid.NewGuid(),
				DailyLogId = dto.DailyLogId,
				DailyLogActivityTypeId = (DailyLogActivityType)dto.DailyLogActivityTypeId,
				Description = dto.Description,
				DescriptionHtml = dto.DescriptionHTML,
				EnterpriseId = dto.EnterpriseId,
				CreatedById = dto.CreatedById,
				CreatedDateTime = dto.CreatedDateTime,
				UpdatedById = dto.UpdatedById,
				UpdatedDateTime = dto.UpdatedDateTime
			};
		}

		public static DailyLogActivityDto MapToDto(DailyLogActivity activity)
		{
			return new DailyLogActivityDto
			{
				Id = activity.Id,
				ExternalId = activity.ClientId,
				DailyLogId = activity.DailyLogId,
				DailyLogActivityTypeId = (short)activity.DailyLogActivityTypeId,
				Description = activity.Description,
				DescriptionHTML = activity.DescriptionHtml,
				EnterpriseId = activity.EnterpriseId,
				CreatedById = activity.CreatedById,
				CreatedDateTime = activity.CreatedDateTime,
				UpdatedById = activity.UpdatedById,
				UpdatedDateTime = activity.UpdatedDateTime
			};
		}

		/// <summary>
		/// Copies the data, the display names and the send flags; attachments are not copied.
		/// </summary>
		public void Copy(DailyLogActivity other)
		{
			ClientId = other.ClientId;
			Id = other.Id;
			DailyLogId = other.DailyLogId;
			DailyLogClientId = other.DailyLogClientId;
			DailyLogActivityTypeId = other.DailyLogActivityTypeId;
			Description = other.Description;
			DescriptionHtml = other.DescriptionHtml;
			EnterpriseId = other.EnterpriseId;
			CreatedById = other.CreatedById;
			CreatedDateTime = other.CreatedDateTime;
			UpdatedById = other.UpdatedById;
			UpdatedDateTime = other.UpdatedDateTime;
			LastUpdatedUser = other.LastUpdatedUser;
			LastUpdatedOrg = other.LastUpdatedOrg;
			CopySyncState(other);
		}
	}
}
