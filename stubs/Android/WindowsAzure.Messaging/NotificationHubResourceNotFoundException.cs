// Stand-in for WindowsAzure.Messaging.NotificationHubResourceNotFoundException
// (Xamarin.Azure.NotificationHubs.Android): the hub has no such registration.
using Android.Runtime;

namespace WindowsAzure.Messaging
{
	[Register ("com/microsoft/windowsazure/messaging/NotificationHubResourceNotFoundException", DoNotGenerateAcw = true)]
	public class NotificationHubResourceNotFoundException : Java.Lang.Exception
	{
		public NotificationHubResourceNotFoundException (string? message) : base (message)
		{
		}
	}
}
