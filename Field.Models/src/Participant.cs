using System;
using Field.DTOs;
using Field.Models.Enums;
using Field.Models.Interfaces;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// A person, team or organization taking part in an issue, submittal, RFI or daily log. A
	/// participant of an item not yet on the server is linked to it by EntityClientId.
	/// </summary>
	[Table(TableName)]
	public class Participant : ModelBase, IAssignmentWithEntity
	{
		public const string TableName = "Participant";

		public long Id { get; set; }
		public long EntityId { get; set; }
		public Guid EntityClientId { get; set; }
		public ParticipantEntityType EntityType { get; set; }
		public Guid? AssignmentId { get; set; }
		public AssignmentType AssignmentType { get; set; }
		public int EnterpriseId { get; set; }

		/// <summary>
		/// The client id goes through GetOrCreateClientId; EntityClientId is left for the caller,
		/// which knows the item.
		/// </summary>
		public static Participant MapFromDto(ParticipantDto dto)
		{
			return new Participant
			{
				ClientId = GetOrCreateClientId(dto.ClientId),
				Id = dto.Id,
				EntityId = dto.EntityId,
				EntityType = dto.EntityType,
				AssignmentId = dto.AssignmentId,
				AssignmentType = (AssignmentType)dto.AssignmentType,
				EnterpriseId = dto.EnterpriseId
			};
		}

		public static ParticipantDto MapToDto(Participant participant)
		{
			return new ParticipantDto
			{
				ClientId = participant.ClientId,
				Id = participant.Id,
				EntityId = participant.EntityId,
				EntityType = participant.EntityType,
				AssignmentId = participant.AssignmentId,
				AssignmentType = (short)participant.AssignmentType,
				EnterpriseId = participant.EnterpriseId
			};
		}
	}
}
