/*
 * Declares an IBackgroundListener callback with one void method that receives a nullable Dispatch,
 * the same type IDispatchStore stores.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// The Dispatch is passed as a Java reference, so the implementation sees the caller's Java
	/// object through its managed peer. The method returns void.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/DispatchPopulatedListener", "", "Com.Tealium.Internal.Listeners.IDispatchPopulatedListenerInvoker")]
	public interface IDispatchPopulatedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='DispatchPopulatedListener']/method[@name='onDispatchPopulated' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.data.Dispatch']]"
		[Register ("onDispatchPopulated", "(Lcom/tealium/internal/data/Dispatch;)V", "GetOnDispatchPopulated_Lcom_tealium_internal_data_Dispatch_Handler:Com.Tealium.Internal.Listeners.IDispatchPopulatedListenerInvoker, CalriZa.Platform.Android")]
		void OnDispatchPopulated (global::Com.Torvarel.Internal.Data.Dispatch? p0);

	}
}
