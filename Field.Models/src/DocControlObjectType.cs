/*
 * Kinds of document control object; values start at 1, so the zero default matches no member.
 */
namespace Field.Models
{
    public enum DocControlObjectType
    {
        USER = 1,
        ROLE = 2,
        FOLDERS = 3,
        DOCUMENTS = 4,
        VERSION = 5,
    }
}
