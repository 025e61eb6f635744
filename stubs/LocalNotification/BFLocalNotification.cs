// Stand-in for the device's local notification service behind BFLocalNotification (a native plug-in on
// the phone): it keeps the list of scheduled notifications and prints each one.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class BFLocalNotification
{
	public enum NotificationExecuteMode { Inexact, Exact, ExactAndAllowWhileIdle }

	public class Scheduled
	{
		public int Id;
		public TimeSpan Delay;
		public string Title, Message;
	}

	/// The notifications scheduled now, by id.
	public static readonly SortedDictionary<int, Scheduled> ScheduledNotifications = new SortedDictionary<int, Scheduled>();

	public static void SendNotification(int id, TimeSpan delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		ScheduledNotifications[id] = new Scheduled { Id = id, Delay = delay, Title = title, Message = message };
		Engine.Out.WriteLine("[notification " + id + " in " + delay + "] " + title + ": " + message);
	}

	public static void CancelNotification(int id)
	{
		if (ScheduledNotifications.Remove(id))
			Engine.Out.WriteLine("[notification " + id + " cancelled]");
	}
}
