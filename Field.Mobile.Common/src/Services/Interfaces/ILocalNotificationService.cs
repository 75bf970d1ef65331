/*
 * Declares weekly queuing keyed by DayOfWeek ids, with cancellation and with rescheduling today's
 * notification for next week.
 */
using Prism.AppModel;
using Prism.Logging;
using Unity;
using System;
using System.Collections.Generic;
using Field.Mobile.Common.Models;
using Field.Strings;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Queues or cancels Local Notifications
    /// </summary>
    public interface ILocalNotificationService
    {
        /// <summary>
        /// The ids map gives one int per DayOfWeek, and the same dictionary shape is passed to
        /// cancel and reschedule.
        /// </summary>
        void QueueNotifications(RepeatNotificationDays repeatSchedule, Dictionary<DayOfWeek, int> ids, string title, string body);
        void CancelNotifications(Dictionary<DayOfWeek, int> ids);
        void RescheduleTodaysNotificationForNextWeek(RepeatNotificationDays repeatSchedule, Dictionary<DayOfWeek, int> ids, string title, string body);
    }
}
