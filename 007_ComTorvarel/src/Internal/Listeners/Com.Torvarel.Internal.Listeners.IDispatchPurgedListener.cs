/*
 * Declares an IBackgroundListener callback, OnDispatchPurged, with the same single nullable
 * Dispatch shape as the populated, queued, ready and send listeners.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// Bound to Java onDispatchPurged, which returns void. The Dispatch parameter is nullable, so
	/// an implementation should check it before reading from it.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/DispatchPurgedListener", "", "Com.Tealium.Internal.Listeners.IDispatchPurgedListenerInvoker")]
	public interface IDispatchPurgedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='DispatchPurgedListener']/method[@name='onDispatchPurged' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.data.Dispatch']]"
		[Register ("onDispatchPurged", "(Lcom/tealium/internal/data/Dispatch;)V", "GetOnDispatchPurged_Lcom_tealium_internal_data_Dispatch_Handler:Com.Tealium.Internal.Listeners.IDispatchPurgedListenerInvoker, CalriZa.Platform.Android")]
		void OnDispatchPurged (global::Com.Torvarel.Internal.Data.Dispatch? p0);

	}
}
