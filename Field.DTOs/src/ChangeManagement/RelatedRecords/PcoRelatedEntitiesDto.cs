/*
 * Wraps a list of related entity rows.
 */
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement.RelatedRecords
{
    public class PcoRelatedEntitiesDto
    {
        public List<PcoRelatedEntityDto> RelatedEntities { get; set; }
    }
}
