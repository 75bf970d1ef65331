/*
 * Classifies an address; Unknown is zero, so an unset value reads Unknown.
 */
namespace Field.Models.Enums
{
    public enum AddressType
    {
        Unknown = 0,
        Shipping = 1,
        Mailing = 2,
        Site = 3,
    }
}
