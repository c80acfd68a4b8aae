// Stand-in for Mono.Android's Android.App.PendingIntentFlags.
using System;

namespace Android.App
{
	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 0x08000000,
		Mutable = 0x02000000,
	}
}
