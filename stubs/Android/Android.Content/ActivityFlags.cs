// Stand-in for Mono.Android's Android.Content.ActivityFlags: the flags of an intent that starts an activity.
using System;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000,
		SingleTop = 0x20000000,
	}
}
