/*
 * Describes one folder node in a project's document tree: its parent id, name, level, child flag,
 * type, hierarchy and path. The whole type is obsolete with a warning, not an error.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    [Obsolete("Use FolderMetaDataDto", false)]
    public class ProjectDocumentsNavigationItemDto : DocControlBase
    {
        public int ActionAuthorization { get; set; }
        public int? ParentId { get; set; }
        [MaxLength(255)]
        public string Name { get; set; }
        public int Level { get; set; }
        public bool HasChildren { get; set; }
        [MaxLength(25)]
        public string FolderType { get; set; }
        [MaxLength(4000)]
        public string Hierarchy { get; set; }
        [MaxLength(int.MaxValue)]
        public string FolderPath { get; set; }
        /// <summary>
        /// RootFolderName reads and writes Name, so setting either one changes both; RootFolderId
        /// does the same with the inherited Id.
        /// </summary>
        [Obsolete]
        [MaxLength(255)]
        public string RootFolderName { get => Name; set => Name = value; }// In V1, the bound ProjectDocumentsNavigationItemDto object has the RootFolderName field.
        [Obsolete]
        public int? GlobalProjectId { get; set; }
        [Obsolete]
        public int? GlobalEnterpriseId { get; set; }
        [Obsolete]
        public int? CompanyId { get; set; }
        [Obsolete]
        public long RootFolderId { get => Id; set => Id = value; }
        [Obsolete]
        public int? ItemTypeId { get; set; }
    }
}
