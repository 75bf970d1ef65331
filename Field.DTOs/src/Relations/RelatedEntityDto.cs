/*
 * One related entity within an enterprise, business unit and project, with an id and a type id of
 * up to 255 characters each and a free-text relation type.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Relations
{
	public class RelatedEntityDto
	{
		public long BusinessUnitId { get; set; }

		public int EnterpriseId { get; set; }

		[StringLength(255)]
		public string Id { get; set; }

		[MaxLength(int.MaxValue)]
		public string Name { get; set; }

		public long ProjectId { get; set; }

		[MaxLength(int.MaxValue)]
		public string RelationType { get; set; }

		[StringLength(255)]
		public string TypeId { get; set; }
	}
}
