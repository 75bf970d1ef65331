/*
 * Holds a form as an offline SQLite row. A form is built either empty, for loading, or from a
 * FormTemplate whose category, identity, name and version it copies when created. The computed
 * display properties are kept out of the table, and equality and hashing both rest on ClientId
 * alone.
 */
using System;
using Field.Models.Enums;
using Field.Models.PullQueryParams;
using SQLite;
using DralaRix.Forms.Models.Interfaces;

namespace Field.Models
{
    /// <summary>
    /// Represents a row in the Form table.
    /// </summary>
    public class Form : OfflineModelBase, IEquatable<Form>, IForm
    {
        public const string TableName = "Form";

        public int ProjectId { get; set; }

        public int EnterpriseId { get; set; }

        public long BusinessUnitId { get; set; }

        public int ContextId { get; set; }

        public Guid TemplateId { get; set; }

        public Guid TemplateVersionId { get; set; }

        public Guid? MostRecentTemplateVersion { get; set; }

        public string TemplateName { get; set; }

        public string Description { get; set; }

        public Guid CategoryId { get; set; }

        public string CategoryName { get; set; }

        public string ETag { get; set; }

        public bool IsLatestVersion { get; set; }

        public bool IsClosed { get; set; }

        public bool IsDraft { get; set; }

        public DateTimeOffset CreatedDateTime { get; set; }

        public DateTimeOffset? ModifiedDateTime { get; set; }

        public SyncState SyncStatus { get; set; }

        public long ActionAuthorization { get; set; }

        public Guid? AssignmentId { get; set; }

        public AssignmentType AssignmentType { get; set; }

        /// <summary>
        /// These properties are not stored, so none of them becomes a column. With ContextId 12 and
        /// Description "Pump check" this reads "12 - Pump check"; a blank or whitespace description
        /// gives just "12".
        /// </summary>
        [Ignore]
        [IgnorePropertyFromSqlQueryReflection]
        public string IdAndDescription => !string.IsNullOrWhiteSpace(Description) ? $"{ContextId} - {Description}" : ContextId.ToString();

        [Ignore]
        [IgnorePropertyFromSqlQueryReflection]
        public string RelatedRecordDisplay => !string.IsNullOrWhiteSpace(TemplateName) ? $"{ContextId} - {TemplateName}" : ContextId.ToString();

        /// <summary>
        /// The stored time is converted to the device's local zone on every read, and
        /// CreatedDateTime itself is left unchanged.
        /// </summary>
        [Ignore]
        [IgnorePropertyFromSqlQueryReflection]
        public DateTimeOffset LocalCreatedDateTime => CreatedDateTime.ToLocalTime();

        public Form() { }

        public Form(int enterpriseId, long businessUnitId, int projectId, FormTemplate formTemplate)
        {
            // One timestamp feeds both fields, so a new form starts with equal created and
            // modified times, held as UTC with zero offset.
            var nowUtc = DateTime.UtcNow;

            this.ProjectId = projectId;
            this.BusinessUnitId = businessUnitId;
            this.EnterpriseId = enterpriseId;
            this.CategoryId = formTemplate.CategoryId;
            this.CategoryName = formTemplate.CategoryName;
            // The form refers to the template by the template's ClientId.
            this.TemplateId = formTemplate.ClientId;
            this.TemplateName = formTemplate.Name;
            this.TemplateVersionId = formTemplate.TemplateVersionId;
            this.CreatedDateTime = nowUtc;
            this.ModifiedDateTime = nowUtc;
        }

        public bool Equals(Form other)
        {
            return this.ClientId == other.ClientId;
        }

        public override bool Equals(object obj)
        {
            return obj is Form form && Equals(form);
        }

        /// <summary>
        /// A fixed constant is added to the ClientId hash, which stays consistent with Equals
        /// because equal forms share a ClientId.
        /// </summary>
        public override int GetHashCode()
        {
            return 1484028059 + this.ClientId.GetHashCode();
        }
    }
}
