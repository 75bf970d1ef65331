/*
 * Lists the role names for each action on template instances, their attachments and their
 * comments. It has eleven separate string lists, covering create, edit, view, analysis, delete,
 * print and email.
 */
using System.Collections.Generic;

namespace Field.DTOs.Forms
{
    public class TemplatePermissionsDto
    {
        public List<string> CreateInstancesRoles { get; set; }
        public List<string> EditInstancesRoles { get; set; }
        public List<string> ViewInstancesRoles { get; set; }
        public List<string> ViewAnalysisRoles { get; set; }
        public List<string> DeleteInstancesRoles { get; set; }
        public List<string> PrintInstancesRoles { get; set; }
        public List<string> EmailInstancesRoles { get; set; }
        public List<string> DeleteOtherUsersAttachmentsRoles { get; set; }
        public List<string> DeleteOwnAttachmentsRoles { get; set; }
        public List<string> DeleteOtherUsersCommentsRoles { get; set; }
        public List<string> DeleteOwnCommentsRoles { get; set; }
    }
}
