/*
 * Declares the BaseUriType choices and two named string constants.
 */
namespace Field.Mobile.Common.Services
{
    public enum BaseUriType
    {
        Portal,
        AttachmentStorage
    }
}

namespace Field.Mobile.Common.Services.Interfaces
{
    public static class EnterpriseConstants
    {
        public const string Docs = "Docs";
        public const string DailyLog = "DailyLog";
    }
}
