/*
 * Bit flags for actions on template instances, one bit per action from 0x0001 to 0x0200; 0x0030
 * grants delete and print.
 */
using System;

namespace Field.Models.Enums
{
    [Flags]
    public enum TemplateActionAuthorization
    {
        None = 0,
        CanCreateInstance = 0x0001,
        CanEditInstance = 0x0002,
        CanViewInstance = 0x0004,
        CanViewAnalysis = 0x0008,
        CanDeleteInstance = 0x0010,
        CanPrintInstance = 0x0020,
        CanDeleteOtherUsersAttachment = 0x0040,
        CanDeleteOwnAttachment = 0x0080,
        CanDeleteOtherUsersComment = 0x0100,
        CanDeleteOwnComment = 0x0200
    }
}
