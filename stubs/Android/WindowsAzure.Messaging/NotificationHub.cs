// Stand-in for the Azure notification hub client WindowsAzure.Messaging.NotificationHub
// (Xamarin.Azure.NotificationHubs.Android): a push service, not rebuilt here. The hub keeps this
// device's registration (push token and tags) in memory, per hub name, as the service would.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
	[Register ("com/microsoft/windowsazure/messaging/NotificationHub", DoNotGenerateAcw = true)]
	public class NotificationHub : Java.Lang.Object
	{
		static readonly Dictionary<string, (string pnsHandle, string [] tags)> registrations = new Dictionary<string, (string, string [])> ();
		readonly string notificationHubPath;

		public NotificationHub (string? notificationHubPath, string? connectionString, Context? context)
		{
			this.notificationHubPath = notificationHubPath ?? string.Empty;
		}

		public void Register (string? pnsHandle, params string []? tags)
		{
			lock (registrations)
				registrations [notificationHubPath] = (pnsHandle ?? string.Empty, tags ?? new string [0]);
		}

		public void Unregister ()
		{
			lock (registrations)
				if (!registrations.Remove (notificationHubPath))
					throw new NotificationHubResourceNotFoundException ("Registration not found");
		}
	}
}
