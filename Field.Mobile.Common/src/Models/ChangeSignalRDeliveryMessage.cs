/*
 * A settable container for a change delivery message: the action time and user, optional
 * correlation and session IDs, the command, the entity, the outcome and an untyped value.
 */
using System;

namespace Field.Mobile.Common.Models
{
    public class ChangeSignalRDeliveryMessage
    {
        public DateTimeOffset ActionDate { get; set; }
        public Guid ActionUserId { get; set; }
        public Guid? CorrelationId { get; set; }
        public string ErrorMessage { get; set; }
        public Guid? SessionId { get; set; }
        public string Command { get; set; }
        public bool Success { get; set; }

        public string Entity { get; set; }

        public object Value { get; set; }
    }
}
