/*
 * Holds a count of remaining attempts together with the time of the next attempt.
 */
using System;

namespace Field.Mobile.Common.Models
{
    public class AlertCount
    {
        public int AttemptsRemaining { get; set; }
        public DateTime NextAttempt { get; set; }
    }
}
