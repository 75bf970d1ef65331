/*
 * Holds project drawing settings: a Features string with no practical length limit and a parser
 * type of up to 25 characters. It implements IAuthorizedItem and IAuditedItem, carrying action
 * authorization and created, updated and deleted audit fields.
 */
using Field.DTOs.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Drawings
{
    public class DrawingProjectSettingsDto : IAuthorizedItem, IAuditedItem
    {
        public int Id { get; set; }
        public int ActionAuthorization { get; set; }
        public Guid ExternalId { get; set; }
        public int EnterpriseId { get; set; }
        public long? ProjectId { get; set; }
        [MaxLength(int.MaxValue)] public string Features { get; set; }
        [MaxLength(25)] public string DrawingParserType { get; set; }
        public Guid? CreatedByGlobalUserId { get; set; }
        public DateTimeOffset? CreatedDateTime { get; set; }
        public Guid? UpdatedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }
        public bool IsDeleted { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }
        public DateTimeOffset? DeletedDateTime { get; set; }
    }
}
