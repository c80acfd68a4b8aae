/*
 * Binds a Java network client interface whose Get, IfModified and Post methods are Kotlin suspend
 * functions. Each one takes a trailing IContinuation and returns a Java Object, which under
 * Kotlin's calling convention is either the finished result or the coroutine-suspended marker; in
 * the second case the result is delivered later through the continuation. IfModified takes a long
 * timestamp, JNI type J, after the URL. Post takes the payload first, then the URL, then a gzip
 * flag, so its argument order differs from Get. ValidUrl is a plain synchronous boolean check.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Network
{
	/// <summary>
	/// Register ties INetworkClient to its Java type. Each member's connector string names a
	/// handler on the invoker type, and those handler names spell out the Java method and parameter
	/// types, so they have to be kept consistent with the JNI signatures beside them.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/network/NetworkClient", "", "Com.Tealium.Core.Network.INetworkClientInvoker")]
	public interface INetworkClient : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Bound to a Java getter and setter pair, getConnectivity and setConnectivity, so
		/// assigning the property calls setConnectivity across JNI. The value is nullable, so code
		/// that reads Connectivity must handle null before calling IsConnected or ConnectionType on
		/// it.
		/// </summary>
		global::Com.Torvarel.Core.Network.IConnectivity? Connectivity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClient']/method[@name='getConnectivity' and count(parameter)=0]"
			[Register ("getConnectivity", "()Lcom/tealium/core/network/Connectivity;", "GetGetConnectivityHandler:Com.Tealium.Core.Network.INetworkClientInvoker, CalriZa.Platform.Android")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClient']/method[@name='setConnectivity' and count(parameter)=1 and parameter[1][@type='com.tealium.core.network.Connectivity']]"
			[Register ("setConnectivity", "(Lcom/tealium/core/network/Connectivity;)V", "GetSetConnectivity_Lcom_tealium_core_network_Connectivity_Handler:Com.Tealium.Core.Network.INetworkClientInvoker, CalriZa.Platform.Android")] set;
		}

		/// <summary>
		/// Uses the same getter and setter pattern for the INetworkClientListener attached to the
		/// client. That listener's OnNetworkError and OnNetworkResponse are its callback methods,
		/// and the managed type allows assigning or reading null here.
		/// </summary>
		global::Com.Torvarel.Core.Network.INetworkClientListener? NetworkClientListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClient']/method[@name='getNetworkClientListener' and count(parameter)=0]"
			[Register ("getNetworkClientListener", "()Lcom/tealium/core/network/NetworkClientListener;", "GetGetNetworkClientListenerHandler:Com.Tealium.Core.Network.INetworkClientInvoker, CalriZa.Platform.Android")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClient']/method[@name='setNetworkClientListener' and count(parameter)=1 and parameter[1][@type='com.tealium.core.network.NetworkClientListener']]"
			[Register ("setNetworkClientListener", "(Lcom/tealium/core/network/NetworkClientListener;)V", "GetSetNetworkClientListener_Lcom_tealium_core_network_NetworkClientListener_Handler:Com.Tealium.Core.Network.INetworkClientInvoker, CalriZa.Platform.Android")] set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClient']/method[@name='get' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='kotlin.coroutines.Continuation&lt;? super com.tealium.core.network.Response&gt;']]"
		[Register ("get", "(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetGet_Ljava_lang_String_Lkotlin_coroutines_Continuation_Handler:Com.Tealium.Core.Network.INetworkClientInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? Get (string? urlString, global::Kotlin.Coroutines.IContinuation? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClient']/method[@name='ifModified' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='kotlin.coroutines.Continuation&lt;? super com.tealium.core.network.IfModifiedResponse&gt;']]"
		[Register ("ifModified", "(Ljava/lang/String;JLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetIfModified_Ljava_lang_String_JLkotlin_coroutines_Continuation_Handler:Com.Tealium.Core.Network.INetworkClientInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? IfModified (string? urlString, long timestamp, global::Kotlin.Coroutines.IContinuation? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClient']/method[@name='post' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='kotlin.coroutines.Continuation&lt;? super com.tealium.core.network.Response&gt;']]"
		[Register ("post", "(Ljava/lang/String;Ljava/lang/String;ZLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetPost_Ljava_lang_String_Ljava_lang_String_ZLkotlin_coroutines_Continuation_Handler:Com.Tealium.Core.Network.INetworkClientInvoker, CalriZa.Platform.Android")]
		global::Java.Lang.Object? Post (string? payload, string? urlString, bool gzip, global::Kotlin.Coroutines.IContinuation? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClient']/method[@name='validUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("validUrl", "(Ljava/lang/String;)Z", "GetValidUrl_Ljava_lang_String_Handler:Com.Tealium.Core.Network.INetworkClientInvoker, CalriZa.Platform.Android")]
		bool ValidUrl (string? urlString);
	}
}
