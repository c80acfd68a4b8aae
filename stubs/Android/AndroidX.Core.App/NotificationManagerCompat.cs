// Stand-in for AndroidX.Core.App.NotificationManagerCompat (Xamarin.AndroidX.Core): posts through
// the device's NotificationManager.
using Android.App;
using Android.Content;
using Android.Runtime;

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/NotificationManagerCompat", DoNotGenerateAcw = true)]
	public sealed class NotificationManagerCompat : Java.Lang.Object
	{
		readonly NotificationManager manager;

		NotificationManagerCompat (NotificationManager manager)
		{
			this.manager = manager;
		}

		public static NotificationManagerCompat From (Context context)
		{
			return new NotificationManagerCompat (NotificationManager.FromContext (context)!);
		}

		public void Notify (int id, Notification notification)
		{
			manager.Notify (id, notification);
		}
	}
}
