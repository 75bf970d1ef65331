/*
 * Enumerates host platforms, with None as the zero default value.
 */
namespace Field.Mobile.Common.Services.Interfaces
{
    public enum Runtime
    {
        None = 0,
        iOS = 1,
        Android = 2,
        UWP = 3
    }
}
