// Stand-in for Mono.Android's Android.App.PendingIntent: an intent handed to the system to start an
// activity later, as a notification tap does.
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly Context context;
		readonly Intent intent;

		PendingIntent (Context context, Intent intent)
		{
			this.context = context;
			this.intent = intent;
		}

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return new PendingIntent (context, intent);
		}

		public void Send ()
		{
			context.StartActivity (intent);
		}
	}
}
