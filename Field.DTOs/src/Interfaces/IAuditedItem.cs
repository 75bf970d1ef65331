/*
 * Audit fields for a record: who created, updated and deleted it and when, each nullable, plus an
 * IsDeleted flag beside the deletion stamps.
 */
using System;

namespace Field.DTOs.Interfaces
{
    public interface IAuditedItem
    {
        Guid? CreatedByGlobalUserId { get; set; }
        DateTimeOffset? CreatedDateTime { get; set; }
        Guid? DeletedByGlobalUserId { get; set; }
        DateTimeOffset? DeletedDateTime { get; set; }
        bool IsDeleted { get; set; }
        Guid? UpdatedByGlobalUserId { get; set; }
        DateTimeOffset? UpdatedDateTime { get; set; }
    }
}
