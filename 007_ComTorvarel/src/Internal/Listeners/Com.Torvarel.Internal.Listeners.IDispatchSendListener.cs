/*
 * Declares an IBackgroundListener callback with one void method, OnDispatchSend, that takes a
 * nullable Dispatch.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// Like the other Dispatch listeners, this is bound to a void Java method taking one Dispatch
	/// reference. The invoker named here wraps Java implementations of it.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/DispatchSendListener", "", "Com.Tealium.Internal.Listeners.IDispatchSendListenerInvoker")]
	public interface IDispatchSendListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='DispatchSendListener']/method[@name='onDispatchSend' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.data.Dispatch']]"
		[Register ("onDispatchSend", "(Lcom/tealium/internal/data/Dispatch;)V", "GetOnDispatchSend_Lcom_tealium_internal_data_Dispatch_Handler:Com.Tealium.Internal.Listeners.IDispatchSendListenerInvoker, CalriZa.Platform.Android")]
		void OnDispatchSend (global::Com.Torvarel.Internal.Data.Dispatch? p0);

	}
}
