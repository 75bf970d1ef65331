/*
 * Phone number category; zero is Unknown, the value of an unset field.
 */
namespace Field.Models.Enums
{
    public enum PhoneNumberType
    {
        Unknown = 0,
        Home = 1,
        Cell = 2,
        Office = 3,
        Fax = 4,
    }
}
