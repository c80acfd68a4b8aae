using System;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// Binds MainListener, an IListener that is called on the main thread.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/MainListener", "", "Com.Torvarel.Internal.Listeners.IMainListenerInvoker")]
	public interface IMainListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Messaging.IListener
	{
	}
}
