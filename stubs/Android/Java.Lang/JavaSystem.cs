// Stand-in for Mono.Android's Java.Lang.JavaSystem (java.lang.System).
using System;

namespace Java.Lang
{
	public sealed class JavaSystem
	{
		public static long CurrentTimeMillis ()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
		}
	}
}
