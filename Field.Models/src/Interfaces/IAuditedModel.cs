/*
 * Audit data for models: a deletion flag plus who and when for delete, update and create, each
 * user id and time nullable.
 */
using System;

namespace Field.Models.Interfaces
{
    public interface IAuditedModel
    {
        bool IsDeleted { get; set; }

        Guid? DeletedByGlobalUserId { get; set; }

        DateTimeOffset? DeletedDateTime { get; set; }

        Guid? UpdatedByGlobalUserId { get; set; }

        DateTimeOffset? UpdatedDateTime { get; set; }

        Guid? CreatedByGlobalUserId { get; set; }

        DateTimeOffset? CreatedDateTime { get; set; }
    }
}
