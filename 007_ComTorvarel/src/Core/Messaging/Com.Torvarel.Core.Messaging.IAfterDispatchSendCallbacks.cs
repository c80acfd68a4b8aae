using System;
using Android.Runtime;

namespace Com.Torvarel.Core.Messaging
{
	/// <summary>
	/// Binds AfterDispatchSendCallbacks, which a dispatcher factory hands to the dispatcher it creates.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/messaging/AfterDispatchSendCallbacks", "", "Com.Torvarel.Core.Messaging.IAfterDispatchSendCallbacksInvoker")]
	public interface IAfterDispatchSendCallbacks : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
	}
}
