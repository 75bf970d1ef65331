/*
 * Wraps the RFI project settings with per-document-type user and role lists and the document types
 * themselves; IssueProjectSettingsDto carries the same three lists inline.
 */
using System.Collections.Generic;
namespace Field.DTOs
{
    public class ExpandedRfiProjectSettingsDto
    {
        public RfiProjectSettingsDto RfiProjectSettingsDto
        {
            get;
            set;
        }

        public List<UserByDocumentTypeDto> UserByDocumentTypeDtos
        {
            get;
            set;
        }

        public List<DocumentTypeDto> DocumentTypeDtos
        {
            get;
            set;
        }

        public List<RoleByDocumentTypeDto> RoleByDocumentTypeList
        {
            get;
            set;
        }
    }
}
