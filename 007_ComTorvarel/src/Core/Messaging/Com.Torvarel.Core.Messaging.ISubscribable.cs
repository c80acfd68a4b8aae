/*
 * Declares the managed side of a Java interface with two void methods, Subscribe and Unsubscribe,
 * each taking one IListener. Because the interface extends IJavaObject and IJavaPeerable, any
 * implementation is a Java peer. Each call crosses JNI to the Java method named in its Register
 * attribute, with the listener passed as a Java object reference.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Messaging
{
	/// <summary>
	/// Maps this interface to its Java type path. The third string names the invoker type used to
	/// wrap a Java-side object as ISubscribable, so it has to stay consistent with that type and
	/// with the handler names in the method attributes.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/messaging/Subscribable", "", "Com.Tealium.Core.Messaging.ISubscribableInvoker")]
	public interface ISubscribable : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.messaging']/interface[@name='Subscribable']/method[@name='subscribe' and count(parameter)=1 and parameter[1][@type='com.tealium.core.messaging.Listener']]"
		[Register ("subscribe", "(Lcom/tealium/core/messaging/Listener;)V", "GetSubscribe_Lcom_tealium_core_messaging_Listener_Handler:Com.Tealium.Core.Messaging.ISubscribableInvoker, CalriZa.Platform.Android")]
		void Subscribe (global::Com.Torvarel.Core.Messaging.IListener listener);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.messaging']/interface[@name='Subscribable']/method[@name='unsubscribe' and count(parameter)=1 and parameter[1][@type='com.tealium.core.messaging.Listener']]"
		[Register ("unsubscribe", "(Lcom/tealium/core/messaging/Listener;)V", "GetUnsubscribe_Lcom_tealium_core_messaging_Listener_Handler:Com.Tealium.Core.Messaging.ISubscribableInvoker, CalriZa.Platform.Android")]
		void Unsubscribe (global::Com.Torvarel.Core.Messaging.IListener listener);

	}
}
