// Stand-in for Mono.Android's Android.App.NotificationChannel: a channel that notifications are
// posted to (Android 8+). Lights, vibration and badges have no effect here.
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/NotificationChannel", DoNotGenerateAcw = true)]
	public sealed class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string name, NotificationImportance importance)
		{
			Id = id;
		}

		public string Id { get; }

		public string? Description { get; set; }

		public void EnableLights (bool lights)
		{
		}

		public void EnableVibration (bool vibration)
		{
		}

		public void SetShowBadge (bool showBadge)
		{
		}

		public void SetVibrationPattern (long []? pattern)
		{
		}
	}
}
