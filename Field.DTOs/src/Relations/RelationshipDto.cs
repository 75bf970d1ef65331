/*
 * Links a source entity to a target entity, each given by id and type id, within one enterprise,
 * business unit and project.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Relations
{
	public class RelationshipDto
	{
		public long BusinessUnitId { get; set; }

		[StringLength(200)]
		public string CorrelationId { get; set; }

		public int EnterpriseId { get; set; }

		public long ProjectId { get; set; }

		/// <summary>
		/// The pattern accepts SOURCE_TARGET or PEER in any letter case, so "peer" passes and
		/// "PEER_X" fails; this attribute does not reject null or empty values.
		/// </summary>
		[RegularExpression(@"\A(?i)SOURCE_TARGET|PEER\Z")]
		public string RelationshipType { get; set; }

		[StringLength(255)]
		public string SourceId { get; set; }

		[StringLength(255)]
		public string SourceEntityTypeId { get; set; }

		[StringLength(255)]
		public string TargetId { get; set; }

		[StringLength(255)]
		public string TargetEntityTypeId { get; set; }
	}
}
