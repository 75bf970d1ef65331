/*
 * Requires a read-write Guid ClientId on each implementing model.
 */
using System;
using Field.Models.Test;

namespace Field.Models
{
    public interface ISyncableModel
    {
        Guid ClientId { get; set; }
    }
}
