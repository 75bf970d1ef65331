/*
 * Names one entity by its id and type id within an enterprise, business unit and project, with a
 * correlation id of up to 200 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Relations
{
	public class RelatedEntityRequestDto
	{
		public long BusinessUnitId { get; set; }

		[StringLength(200)]
		public string CorrelationId { get; set; }

		public int EnterpriseId { get; set; }

		[StringLength(255)]
		public string EntityId { get; set; }

		[StringLength(255)]
		public string EntityTypeId { get; set; }

		public long ProjectId { get; set; }
	}
}
