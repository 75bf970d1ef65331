/*
 * Declares a two-value Alignment enum, left or centre.
 */
namespace Field.Mobile.Common.Services.Interfaces
{
    public enum Alignment
    {
        Left,
        Centre
    }
}
