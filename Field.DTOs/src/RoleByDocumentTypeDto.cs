/*
 * Grants access of a given type to one project role for one document type within a project
 * setting, carrying the document type both as an id and as a nested copy.
 */
using Field.DTOs.Enums;

using Newtonsoft.Json;

using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class RoleByDocumentTypeDto
    {
        public long Id { get; set; }
        public long ProjectSettingId { get; set; }
        /// <summary>
        /// Together with ProjectSettingId, names which setting this row belongs to; the enum tells
        /// which kind of setting the id refers to.
        /// </summary>
        public WorkItemEntityType ProjectSettingType { get; set; }
        public int EnterpriseId { get; set; }
        public int ProjectId { get; set; }
        public long DocumentTypeId { get; set; }
        public long ProjectRoleId { get; set; }
        public int AccessTypeId { get; set; }
        /// <summary>
        /// Set separately from DocumentTypeId; nothing here checks that the two match.
        /// </summary>
        public DocumentTypeDto DocumentType { get; set; }
    }
}
