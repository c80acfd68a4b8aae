/*
 * Declares an IBackgroundListener callback with one void method, OnPopulateDispatch, that receives
 * a nullable Dispatch.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// Its name differs from IDispatchPopulatedListener only in word order, and both take the same
	/// single Dispatch argument, so check the Register name before implementing either one.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/PopulateDispatchListener", "", "Com.Tealium.Internal.Listeners.IPopulateDispatchListenerInvoker")]
	public interface IPopulateDispatchListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='PopulateDispatchListener']/method[@name='onPopulateDispatch' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.data.Dispatch']]"
		[Register ("onPopulateDispatch", "(Lcom/tealium/internal/data/Dispatch;)V", "GetOnPopulateDispatch_Lcom_tealium_internal_data_Dispatch_Handler:Com.Tealium.Internal.Listeners.IPopulateDispatchListenerInvoker, CalriZa.Platform.Android")]
		void OnPopulateDispatch (global::Com.Torvarel.Internal.Data.Dispatch? p0);

	}
}
