/*
 * Describes an instance of a form template. It holds the instance, context, template and version
 * ids, an ETag, a description of up to 60 characters, closed and deleted flags, groups, template
 * and category names, timestamps, effective permissions, an assignment and distribution user ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
    public class TemplateInstanceDto
    {
        public Guid Id { get; set; }
        public int ContextId { get; set; }
        public Guid TemplateId { get; set; }
        public Guid TemplateVersionId { get; set; }
        /// <summary>
        /// MostRecentTemplateVersion is a nullable Guid, kept separate from the non-nullable
        /// TemplateVersionId that the instance carries.
        /// </summary>
        public Guid? MostRecentTemplateVersion { get; set; }
        [MaxLength(int.MaxValue)] public string ETag { get; set; }
        [MaxLength(60)] public string Description { get; set; }
        public bool IsClosed { get; set; }
        public List<GroupInstanceDto> Groups { get; set; }
        [MaxLength(int.MaxValue)] public string TemplateName { get; set; }
        public Guid CategoryId { get; set; }
        [MaxLength(int.MaxValue)] public string CategoryName { get; set; }
        public Guid? ModifiedByUserId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        /// <summary>
        /// ModifiedDateTime may be null, while CreatedDateTime always holds a value.
        /// </summary>
        public DateTimeOffset? ModifiedDateTime { get; set; }
        public bool Deleted { get; set; }
        public TemplateEffectivePermissionsDto EffectivePermissions { get; set; }
        public FormAssignmentDto Assignment { get; set; }
        public List<Guid> DistributionGroupUserIds { get; set; }
    }
}
