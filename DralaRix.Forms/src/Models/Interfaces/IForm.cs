/*
 * Describes a form's identity and state: client and context ids, template name, description,
 * category, ETag, latest-version and closed flags, creation time and a nullable modified time.
 */
using System;

namespace DralaRix.Forms.Models.Interfaces
{
    public interface IForm
    {
        Guid ClientId { get; set; }
        int ContextId { get; set; }
        string TemplateName { get; set; }
        string Description { get; set; }
        Guid CategoryId { get; set; }
        string CategoryName { get; set; }
        string ETag { get; set; }
        bool IsLatestVersion { get; set; }
        bool IsClosed { get; set; }
        DateTimeOffset CreatedDateTime { get; set; }
        DateTimeOffset? ModifiedDateTime { get; set; }
    }
}
