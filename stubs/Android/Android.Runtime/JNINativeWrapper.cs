// Stand-in for Mono.Android's Android.Runtime.JNINativeWrapper: wraps the callbacks that Java calls.
// Nothing calls into .NET from Java here, so the callback is kept as it is.
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}
}
