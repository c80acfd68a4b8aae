using System;
using Android.Runtime;

namespace Com.Torvarel.Collect.Listeners
{
	/// <summary>
	/// Binds CollectUpdateListener, the base of the attribute update listeners.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/collect/listeners/CollectUpdateListener", "", "Com.Torvarel.Collect.Listeners.ICollectUpdateListenerInvoker")]
	public interface ICollectUpdateListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Messaging.IListener
	{
	}
}
