using System;
using Android.Runtime;

namespace Com.Torvarel.Core.Messaging
{
	/// <summary>
	/// Binds DispatchSendListener, an IListener that sends one dispatch.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/messaging/DispatchSendListener", "", "Com.Torvarel.Core.Messaging.IDispatchSendListenerInvoker")]
	public interface IDispatchSendListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Messaging.IListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.messaging']/interface[@name='DispatchSendListener']/method[@name='onDispatchSend' and count(parameter)=2 and parameter[1][@type='com.tealium.dispatcher.Dispatch'] and parameter[2][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[Register ("onDispatchSend", "(Lcom/tealium/dispatcher/Dispatch;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetOnDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_Handler:Com.Torvarel.Core.Messaging.IDispatchSendListenerInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? OnDispatchSend (global::Com.Torvarel.Dispatcher.IDispatch? dispatch, global::Kotlin.Coroutines.IContinuation? p1);

	}
}
