using System;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// Binds BackgroundListener, an IListener that is called on a background thread.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/BackgroundListener", "", "Com.Torvarel.Internal.Listeners.IBackgroundListenerInvoker")]
	public interface IBackgroundListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Messaging.IListener
	{
	}
}
