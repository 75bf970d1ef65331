/*
 * Describes a folder on top of DocControlBase. Its place in the tree comes from a nullable parent
 * id, a level, a children flag, hierarchy text of up to 4000 characters and a path; it also holds
 * a name, a type and the last notification time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.DocumentManagement
{
    public class FolderMetaDataDto : DocControlBase
    {
        public int ActionAuthorization { get; set; }
        public int? ParentId { get; set; }
        [MaxLength(255)] public string Name { get; set; }
        public int Level { get; set; }
        public bool HasChildren { get; set; }
        [MaxLength(25)] public string FolderType { get; set; }
        [MaxLength(4000)] public string Hierarchy { get; set; }
        [MaxLength(int.MaxValue)] public string FolderPath { get; set; }
        public DateTimeOffset? LastNotificationTime { get; set; }
    }
}
