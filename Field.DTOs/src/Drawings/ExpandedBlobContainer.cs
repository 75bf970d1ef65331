/*
 * Adds the container's blobs to BlobContainerDto as an enumerable.
 */
using System.Collections.Generic;

namespace Field.DTOs.Drawings
{
    public class ExpandedBlobContainer : BlobContainerDto
    {
        public IEnumerable<BlobDto> Blobs { get; set; }
    }
}
