/*
 * Categories of banner message; None, the zero value, is the default.
 */
namespace Field.DTOs.BannerMessages
{
    public enum BannerMessageType
    {
        None,
        WhatsNew,
        SystemMaintenance,
        CriticalUpdate
    }
}
