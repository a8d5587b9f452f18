/*
 * Replaces all pending Android notifications with four weekly repeating reminders at 17:00 on
 * Wednesday, Friday, Saturday and Sunday. Each reminder has its own id from 0 to 3, so none of
 * them overwrites another.
 */
using System;
using UnityEngine;
using Common;

public static class Notifications 
{
	/// <summary>
	/// 7 × 24 × 3600 × 1000 ms, the repeat interval for each notification.
	/// </summary>
	const long millisecondsInAWeek = 604800000L;
	readonly static int targetHour = 17;
	readonly static string defaultTitle = "Opponents are waiting for You";
	readonly static string defaultMessage = "Start your Engine and Race!";

	public static void Init()
	{
		NotificationsAndroid.Init ();
		// Clears earlier notifications so that repeated calls to Set do not pile up reminders.
		NotificationsAndroid.ClearAll (true);
	}

	public static void Set()
	{
		Init ();
		CreateNotificationNextWeekday(DayOfWeek.Wednesday, targetHour);
		CreateNotificationNextWeekday(DayOfWeek.Friday, targetHour, 1);
		CreateNotificationNextWeekday(DayOfWeek.Saturday, targetHour, 2);
		CreateNotificationNextWeekday(DayOfWeek.Sunday, targetHour, 3);
	}

	static void CreateNotificationNextWeekday(DayOfWeek day, int hour, int id = 0){
		DateTime date = NearestDay (day, hour);
		// NearestDay may return today, even a time already past. Anything less than 4 hours ahead
		// moves to the next week: on Wednesday at 15:00, the 17:00 slot is 2 hours away, so it
		// moves to next Wednesday.
		if ((date - DateTime.Now).TotalHours < 4) {
			date = date.AddDays(7);
		}
		CreateNotification (date, defaultTitle, defaultMessage, id);
	}

	static void CreateNotification(DateTime date, string title, string message, int id = 0)
	{

		NotificationsAndroid.SetRepeatingNotification (
			id, date, millisecondsInAWeek, "It's been a while", title, message);
	}

	static DateTime NearestDay(DayOfWeek dayOfWeek, int hour)
	{
		DateTime date = DateTime.Now;
		// Gives the days ahead, from 0 to 6: a Friday target (5) on a Wednesday (3) gives (5 − 3 +
		// 7) % 7 = 2.
		int dist = ((int) dayOfWeek - (int) date.DayOfWeek + 7) % 7;
		
		DateTime nearestDay = date.AddDays (dist);
		// Keeps the date and Kind, but sets the time to exactly the given hour.
		return new DateTime(nearestDay.Year, nearestDay.Month, nearestDay.Day, hour, 0, 0, 0, nearestDay.Kind);
	}
}
