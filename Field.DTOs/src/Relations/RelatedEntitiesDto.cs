/*
 * Wraps a mutable list of related entities in a single object.
 */
using System.Collections.Generic;

namespace Field.DTOs.Relations
{
	public class RelatedEntitiesDto
	{
		public List<RelatedEntityDto> RelatedEntities { get; set; }
	}
}
