// Stand-in for Mono.Android's Android.App.NotificationDefaults: the system defaults a notification uses.
using System;

namespace Android.App
{
	[Flags]
	public enum NotificationDefaults
	{
		Sound = 1,
		Vibrate = 2,
	}
}
