/*
 * Adds a collection of blob DTOs to the inherited container DTO.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedBlobContainer : BlobContainerDto
    {
        public IEnumerable<BlobDto> Blobs { get; set; }
    }
}
