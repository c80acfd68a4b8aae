// Stand-in for Mono.Android's Android.App.NotificationManager: the device's notification shade. As
// on Android 8+, a notification is posted only to a channel that exists, and from Android 13 only
// while the app holds POST_NOTIFICATIONS. A posted notification is written to standard output as
// "[notification id] title: text" and stays active until cancelled.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Service.Notification;

namespace Android.App
{
	[Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public class NotificationManager : Java.Lang.Object
	{
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel> ();
		readonly SortedDictionary<int, Notification> active = new SortedDictionary<int, Notification> ();

		internal NotificationManager ()
		{
		}

		public static NotificationManager? FromContext (Context context)
		{
			return context.GetSystemService (Context.NotificationService) as NotificationManager;
		}

		public void CreateNotificationChannel (NotificationChannel channel)
		{
			lock (channels)
				channels [channel.Id] = channel;
		}

		public bool AreNotificationsEnabled ()
		{
			return Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu
				|| Application.Context.CheckSelfPermission (Android.Manifest.Permission.PostNotifications) == Permission.Granted;
		}

		public void Notify (int id, Notification notification)
		{
			lock (channels)
				if (notification.ChannelId == null || !channels.ContainsKey (notification.ChannelId) || !AreNotificationsEnabled ())
					return;
			lock (active)
				active [id] = notification;
			Console.WriteLine ($"[notification {id}] {notification.Extras.GetString (Notification.ExtraTitle)}: {notification.Extras.GetString (Notification.ExtraText)}");
		}

		public void Cancel (int id)
		{
			lock (active)
				active.Remove (id);
		}

		public StatusBarNotification [] GetActiveNotifications ()
		{
			lock (active)
				return active.Select (pair => new StatusBarNotification (pair.Key, pair.Value)).ToArray ();
		}
	}
}
