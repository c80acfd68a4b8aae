using System;
using Android.Runtime;

namespace Com.Torvarel.Core.Messaging
{
	/// <summary>
	/// Binds BatchDispatchSendListener, an IListener that sends a batch of dispatches.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/messaging/BatchDispatchSendListener", "", "Com.Torvarel.Core.Messaging.IBatchDispatchSendListenerInvoker")]
	public interface IBatchDispatchSendListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Messaging.IListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.messaging']/interface[@name='BatchDispatchSendListener']/method[@name='onBatchDispatchSend' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;? extends com.tealium.dispatcher.Dispatch&gt;'] and parameter[2][@type='kotlin.coroutines.Continuation&lt;? super kotlin.Unit&gt;']]"
		[Register ("onBatchDispatchSend", "(Ljava/util/List;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetOnBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_Handler:Com.Torvarel.Core.Messaging.IBatchDispatchSendListenerInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? OnBatchDispatchSend (global::System.Collections.Generic.IList<global::Com.Torvarel.Dispatcher.IDispatch>? dispatches, global::Kotlin.Coroutines.IContinuation? p1);

	}
}
