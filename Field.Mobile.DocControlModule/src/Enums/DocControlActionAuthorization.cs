/*
 * Bit flags, each a separate power of two, that combine with OR to describe which actions are
 * allowed on an item; None is zero, meaning no action.
 */
using System;

namespace Field.Mobile.DocControlModule.Enums
{
    /// <summary>
    /// Flags used for server-side Action Authentication
    /// </summary>
    [Flags]
    [Obsolete]
    enum DocControlActionAuthorization : uint
    {
        None                        = 0,
        CanCreateFolders            = 1 << 0,
        CanUpdate                   = 1 << 1,
        CanDelete                   = 1 << 2,
        CanCreateDocuments          = 1 << 3,
        CanComment                  = 1 << 4,
        CanCreateDocumentVersions   = 1 << 5
    }
}
