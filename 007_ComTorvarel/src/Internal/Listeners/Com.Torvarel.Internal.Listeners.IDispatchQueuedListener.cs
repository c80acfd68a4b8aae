/*
 * Declares an IBackgroundListener callback with one void method, OnDispatchQueued, that takes a
 * nullable Dispatch.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// The Register name and JNI signature are all that separate this interface from the other
	/// Dispatch listeners, so an implementation must implement this exact interface to be bound to
	/// onDispatchQueued.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/DispatchQueuedListener", "", "Com.Tealium.Internal.Listeners.IDispatchQueuedListenerInvoker")]
	public interface IDispatchQueuedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='DispatchQueuedListener']/method[@name='onDispatchQueued' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.data.Dispatch']]"
		[Register ("onDispatchQueued", "(Lcom/tealium/internal/data/Dispatch;)V", "GetOnDispatchQueued_Lcom_tealium_internal_data_Dispatch_Handler:Com.Tealium.Internal.Listeners.IDispatchQueuedListenerInvoker, CalriZa.Platform.Android")]
		void OnDispatchQueued (global::Com.Torvarel.Internal.Data.Dispatch? p0);

	}
}
