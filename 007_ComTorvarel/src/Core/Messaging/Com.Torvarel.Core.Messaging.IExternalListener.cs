using System;
using Android.Runtime;

namespace Com.Torvarel.Core.Messaging
{
	/// <summary>
	/// Binds ExternalListener, an IListener for listeners outside the library.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/messaging/ExternalListener", "", "Com.Torvarel.Core.Messaging.IExternalListenerInvoker")]
	public interface IExternalListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Messaging.IListener
	{
	}
}
