// Stand-in for Mono.Android's Android.App.Notification: an Android notification, with its channel,
// the intent a tap sends and its extras (title and text under the keys Android uses).
using System;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Notification", DoNotGenerateAcw = true)]
	public class Notification : Java.Lang.Object
	{
		public const string ExtraTitle = "android.title";
		public const string ExtraText = "android.text";

		public Notification ()
		{
		}

		protected Notification (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public string? ChannelId { get; internal set; }

		public PendingIntent? ContentIntent { get; set; }

		public Bundle Extras { get; set; } = new Bundle ();
	}
}
