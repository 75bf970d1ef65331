/*
 * Schedules repeating local notifications through a platform service, for selected weekdays at one
 * time of day. Each selected day gets two notifications: the next occurrence under the day's id,
 * and one seven days later under id + 1, so a schedule covers two weeks. CancelNotifications
 * removes both ids for every entry. RescheduleTodaysNotificationForNextWeek cancels everything,
 * requeues the other selected days and pushes today's pair a week ahead.
 */
using System;
using System.Collections.Generic;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Unity;

namespace Field.Mobile.Common.Services
{
	public class LocalNotificationService : ILocalNotificationService
	{
		#region Properties

		[Dependency]
		public ILocalNotificationPlatformService LocalNotificationPlatformService { get; set; }
		[Dependency]
		public IAppSettingService AppSettingService { get; set; }

		#endregion

		#region Public Methods

		public void CancelNotification(int id)
		{
			LocalNotificationPlatformService.Cancel(id);
		}

		public static DateTime GetDateTimeForNextWeek(DateTime start)
		{
			return start.AddDays(7);
		}

		/// <summary>
		/// Returns timeToday moved forward to the given weekday, keeping its time of day. Example:
		/// Wednesday 09:00 with Friday gives (5 - 3 + 7) % 7 = 2 days, so Friday 09:00.
		/// </summary>
		public static DateTime GetNextWeekday(DateTime timeToday, DayOfWeek day)
		{
			var daysToAdd = ((int)day - (int)timeToday.DayOfWeek + 7) % 7;
			// When the target is today's weekday and the notify time has already passed, the date
			// moves a full week ahead. Example: a Wednesday 09:00 target checked at 10:00 gives -1
			// h, so 0 + 7 days.
			if (day == DateTime.Today.DayOfWeek)
			{
				var comparableTimeSpan = timeToday.TimeOfDay - DateTime.Now.TimeOfDay;
				var isPastTimeSameAsCurrentDay = comparableTimeSpan < TimeSpan.Zero;
				if (isPastTimeSameAsCurrentDay)
				{
					daysToAdd += 7;
				}
			}
			return timeToday.AddDays(daysToAdd);
		}


		/// <summary>
		/// Schedule for the two next weeks starting with the days selected in the parameter
		/// </summary>
		/// <param name="repeatSchedule"></param>
		/// <param name="ids"></param>
		/// <param name="title"></param>
		/// <param name="body"></param>
		public void QueueNotifications(RepeatNotificationDays repeatSchedule, Dictionary<DayOfWeek, int> ids, string title, string body)
		{
			// Without a schedule and a time, nothing is scheduled or recorded.
			if (repeatSchedule == null || !repeatSchedule.Time.HasValue) return;

			var dayTime = repeatSchedule.Time.Value;

			// The queue date is recorded even when no day is selected. Every selected day needs an
			// entry in ids, or the indexer throws KeyNotFoundException. Each day also uses id + 1,
			// so two days with adjacent ids would share a notification id.
			AppSettingService.DailyLogNotificationQueueDate = DateTime.Now;
			if (repeatSchedule.RepeatMonday) QueueNotification(DayOfWeek.Monday, dayTime, ids[DayOfWeek.Monday], ids[DayOfWeek.Monday] + 1, title, body);
			if (repeatSchedule.RepeatTuesday) QueueNotification(DayOfWeek.Tuesday, dayTime, ids[DayOfWeek.Tuesday], ids[DayOfWeek.Tuesday] + 1, title, body);
			if (repeatSchedule.RepeatWednesday) QueueNotification(DayOfWeek.Wednesday, dayTime, ids[DayOfWeek.Wednesday], ids[DayOfWeek.Wednesday] + 1, title, body);
			if (repeatSchedule.RepeatThursday) QueueNotification(DayOfWeek.Thursday, dayTime, ids[DayOfWeek.Thursday], ids[DayOfWeek.Thursday] + 1, title, body);
			if (repeatSchedule.RepeatFriday) QueueNotification(DayOfWeek.Friday, dayTime, ids[DayOfWeek.Friday], ids[DayOfWeek.Friday] + 1, title, body);
			if (repeatSchedule.RepeatSaturday) QueueNotification(DayOfWeek.Saturday, dayTime, ids[DayOfWeek.Saturday], ids[DayOfWeek.Saturday] + 1, title, body);
			if (repeatSchedule.RepeatSunday) QueueNotification(DayOfWeek.Sunday, dayTime, ids[DayOfWeek.Sunday], ids[DayOfWeek.Sunday] + 1, title, body);
		}

		public void CancelNotifications(Dictionary<DayOfWeek, int> ids)
		{
			foreach (var kvp in ids)
			{
				LocalNotificationPlatformService.Cancel(kvp.Value);
				LocalNotificationPlatformService.Cancel(kvp.Value + 1);
			}
		}

		#endregion

		#region private
		/// <summary>
		/// Builds today's date at the given time. It then shows one notification at the next
		/// matching weekday and a second one seven days after it.
		/// </summary>
		private void QueueNotification(DayOfWeek day, TimeSpan time, int id, int id2, string title, string body)
		{
			var todaysTime = DateTime.Today; //set starting time to 0
			todaysTime = todaysTime.Add(time);

			var dateForNextDayOfWeek = GetNextWeekday(todaysTime, day); //next day of week at notify time
			var dateForNextDayOfWeekInSevenDays = GetDateTimeForNextWeek(dateForNextDayOfWeek);

			LocalNotificationPlatformService.Show(title, body, id, dateForNextDayOfWeek);
			LocalNotificationPlatformService.Show(title, body, id2, dateForNextDayOfWeekInSevenDays);
		}

		/// <summary>
		/// Moves today's notification to next week and requeues the other selected days
		/// </summary>
		/// <param name="schedule"></param>
		/// <param name="ids"></param>
		/// <param name="title"></param>
		/// <param name="body"></param>
		public void RescheduleTodaysNotificationForNextWeek(RepeatNotificationDays schedule, Dictionary<DayOfWeek, int> ids, string title, string body)
		{
			var day = DateTime.Today.DayOfWeek;  //today is the day you want to schedule
			// Returns early unless a schedule exists, today is one of its repeat days and a time
			// is set.
			if (!(schedule != null && schedule.IsSetToRepeat(day)) || !schedule.Time.HasValue) return;

			var todaysSchedule = new RepeatNotificationDays(schedule);

			// All pairs are cancelled first, so the queueing below starts from nothing.
			CancelNotifications(ids);

			// Today, which IsSetToRepeat reported as set, is toggled in the copy before the
			// remaining days are queued. Today itself is scheduled separately below.
			todaysSchedule.ToggleSelection(day);
			QueueNotifications(todaysSchedule, ids, title, body);

			//rescheduling only today
			var todaysTime = DateTime.Today;
			todaysTime = todaysTime.Add((TimeSpan)todaysSchedule.Time);

			// Today's pair lands 7 and 14 days from today at the notify time. Example: Monday
			// 08:00 gives 08:00 on the next two Mondays.
			var dateForNextDayOfWeek = GetDateTimeForNextWeek(todaysTime);
			var dateForNextDayOfWeekInSevenDays = GetDateTimeForNextWeek(dateForNextDayOfWeek);

			LocalNotificationPlatformService.Show(title, body, ids[day], dateForNextDayOfWeek);
			LocalNotificationPlatformService.Show(title, body, ids[day] + 1, dateForNextDayOfWeekInSevenDays);
		}
		#endregion
	}
}
