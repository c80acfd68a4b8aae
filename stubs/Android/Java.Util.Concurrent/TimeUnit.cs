// Stand-in for Mono.Android's Java.Util.Concurrent.TimeUnit: a unit of a time span.
using System;
using Android.Runtime;

namespace Java.Util.Concurrent
{
	[Register ("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
	public sealed class TimeUnit : Java.Lang.Enum
	{
		readonly long millis;

		TimeUnit (long millis) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.millis = millis;
		}

		public static TimeUnit Seconds { get; } = new TimeUnit (1000);

		public long ToMillis (long duration)
		{
			return duration * millis;
		}
	}
}
