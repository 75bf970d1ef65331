/*
 * Bit flags for allowed document actions; 3 means CanUpdate plus CanDelete.
 */
using System;

namespace Field.Models.Enums
{
    [Flags]
    public enum DocumentAuthorizationType : uint
    {
        None = 0,
        CanUpdate = 0x0001,
        CanDelete = 0x0002,
        CanMove = 4,
        CanCreateVersion = 8,
    }
}
