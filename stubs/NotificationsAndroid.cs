// Stands in for the Android local-notifications plug-in: it keeps the scheduled notifications so that they can be
// listed, and ClearAll clears them. Nothing is posted.
using System;
using System.Collections.Generic;

namespace Common {
	public static class NotificationsAndroid {
		public class Scheduled {
			public int id;
			public DateTime date;
			public long repeatMs;
			public string ticker, title, message;
		}

		public static List<Scheduled> scheduled = new List<Scheduled>();

		public static void Init() {
		}

		public static void ClearAll(bool cancelRepeating) {
			scheduled.Clear();
		}

		public static void SetRepeatingNotification(int id, DateTime date, long repeatMs, string ticker, string title, string message) {
			Scheduled n = new Scheduled();
			n.id = id;
			n.date = date;
			n.repeatMs = repeatMs;
			n.ticker = ticker;
			n.title = title;
			n.message = message;
			scheduled.Add(n);
		}
	}
}
