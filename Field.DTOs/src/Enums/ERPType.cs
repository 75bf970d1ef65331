/*
 * Supported ERP kinds; NoERP is the zero value and so the default.
 */
namespace Field.DTOs.Enums
{
    public enum ERPType
    {
        NoERP,
        Vista,
        Spectrum
    }
}
