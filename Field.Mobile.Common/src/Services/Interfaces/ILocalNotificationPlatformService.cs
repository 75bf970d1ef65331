using Field.Mobile.Common.Models;
using System;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Cancels and Creates Local Notifications
    /// </summary>
    public interface ILocalNotificationPlatformService
    {
        /// <summary>
        /// The id lets Cancel remove this notification later.
        /// </summary>
        void Show(string title, string body, int id, DateTime notifyTime);
        void Cancel(int id);
    }
}
