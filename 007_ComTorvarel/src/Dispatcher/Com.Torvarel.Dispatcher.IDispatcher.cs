using System;
using Android.Runtime;

namespace Com.Torvarel.Dispatcher
{
	/// <summary>
	/// Binds Dispatcher, a Module that sends dispatches one at a time or in batches.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/dispatcher/Dispatcher", "", "Com.Torvarel.Dispatcher.IDispatcherInvoker")]
	public interface IDispatcher : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.IModule, global::Com.Torvarel.Core.Messaging.IDispatchSendListener, global::Com.Torvarel.Core.Messaging.IBatchDispatchSendListener
	{
	}
}
