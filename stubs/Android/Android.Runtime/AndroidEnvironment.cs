// Stand-in for Mono.Android's Android.Runtime.AndroidEnvironment: the runtime raises
// UnhandledExceptionRaiser for an exception that reaches Java code unhandled. No Java code calls
// back into .NET here, so it is never raised.
using System;

namespace Android.Runtime
{
	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs>? UnhandledExceptionRaiser;
	}

	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs (Exception e)
		{
			Exception = e;
		}

		public Exception Exception { get; }

		public bool Handled { get; set; }
	}
}
