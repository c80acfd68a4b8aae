// Stand-in for AndroidX.Core.App.NotificationCompat (Xamarin.AndroidX.Core): builds a notification
// for a channel. Icons, priority, sound and vibration have no effect here.
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/NotificationCompat", DoNotGenerateAcw = true)]
	public class NotificationCompat : Java.Lang.Object
	{
		public const int PriorityMax = 2;

		[Register ("androidx/core/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();

			public Builder (Context context, string channelId)
			{
				notification.ChannelId = channelId;
			}

			public Builder SetContentTitle (string? title)
			{
				notification.Extras.PutString (Notification.ExtraTitle, title);
				return this;
			}

			public Builder SetContentText (string? text)
			{
				notification.Extras.PutString (Notification.ExtraText, text);
				return this;
			}

			public Builder SetContentIntent (PendingIntent? intent)
			{
				notification.ContentIntent = intent;
				return this;
			}

			public Builder SetSmallIcon (int icon) => this;

			public Builder SetLargeIcon (Bitmap? icon) => this;

			public Builder SetPriority (int pri) => this;

			public Builder SetDefaults (int defaults) => this;

			public Notification Build () => notification;
		}
	}
}
