using System;
using Android.Runtime;

namespace Com.Torvarel.Core.Messaging
{
	/// <summary>
	/// Binds Listener, the base of every listener that Subscribable takes.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/messaging/Listener", "", "Com.Torvarel.Core.Messaging.IListenerInvoker")]
	public interface IListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
	}
}
