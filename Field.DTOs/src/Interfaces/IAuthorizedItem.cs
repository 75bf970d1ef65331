/*
 * Exposes a record's action authorization as an int value.
 */
namespace Field.DTOs.Interfaces
{
    public interface IAuthorizedItem
    {
        int ActionAuthorization { get; set; }
    }
}
