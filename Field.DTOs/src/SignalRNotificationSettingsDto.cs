/*
 * Holds two unbounded strings, a notification URL and a method name, for SignalR notifications;
 * nothing here checks the URL's form.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class SignalRNotificationSettingsDto
    {
        [MaxLength(int.MaxValue)]
        public string NotificationUrl { get; set; }

        [MaxLength(int.MaxValue)]
        public string NotificationMethod { get; set; }
    }
}
