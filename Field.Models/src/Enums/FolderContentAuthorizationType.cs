/*
 * Bit flags for folder-content actions, int-based unlike the uint FolderAuthorizationType; 9 means
 * CanUpdate plus CanCreateChild.
 */
using System;

namespace Field.Models.Enums
{
    [Flags]
    public enum FolderContentAuthorizationType
    {
        None = 0,
        CanUpdate = 0x0001,
        CanDelete = 0x0002,
        CanMove = 0x0004,
        CanCreateChild = 8,
        CanCreateDocument = 16,
        CanCreateDocumentVersion = 32
    }
}
