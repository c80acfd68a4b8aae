/*
 * Declares an IBackgroundListener callback with one void method, OnDispatchReady, that receives a
 * nullable Dispatch.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// Binds to Java onDispatchReady. The Dispatch arrives as a managed peer of the Java object and
	/// may be null, and no value is returned to the caller.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/DispatchReadyListener", "", "Com.Tealium.Internal.Listeners.IDispatchReadyListenerInvoker")]
	public interface IDispatchReadyListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='DispatchReadyListener']/method[@name='onDispatchReady' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.data.Dispatch']]"
		[Register ("onDispatchReady", "(Lcom/tealium/internal/data/Dispatch;)V", "GetOnDispatchReady_Lcom_tealium_internal_data_Dispatch_Handler:Com.Tealium.Internal.Listeners.IDispatchReadyListenerInvoker, CalriZa.Platform.Android")]
		void OnDispatchReady (global::Com.Torvarel.Internal.Data.Dispatch? p0);

	}
}
