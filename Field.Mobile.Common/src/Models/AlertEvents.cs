/*
 * Defines an alert payload of title and message, and a Prism PubSubEvent type whose subscribers
 * receive that payload.
 */
using Prism.Events;

namespace Field.Mobile.Common.Models
{
    public class AlertMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }

        public AlertMessage(string title, string message)
        {
            Title = title;
            Message = message;
        }
    }

    public class UpgradeRequiredEvent : PubSubEvent<AlertMessage>
    {
    }
}
