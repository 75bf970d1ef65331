/*
 * Flags for version actions, where 1 permits restoring a version.
 */
using System;

namespace Field.Models.Enums
{
    [Flags]
    public enum DocumentVersionAuthorizationType : uint
    {
        None = 0,
        CanRestoreVersion = 1,
    }
}
