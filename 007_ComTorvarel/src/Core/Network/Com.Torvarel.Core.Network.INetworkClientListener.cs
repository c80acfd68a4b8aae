/*
 * Declares a two-method Java callback interface. OnNetworkError takes a nullable message string,
 * and OnNetworkResponse takes an int status and a nullable response string. An instance of this
 * type is what INetworkClient's NetworkClientListener property holds.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Network
{
	/// <summary>
	/// Binds to the Java interface. The handler names in the method attributes point at the invoker
	/// type named here, so the two must stay consistent.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/network/NetworkClientListener", "", "Com.Tealium.Core.Network.INetworkClientListenerInvoker")]
	public interface INetworkClientListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClientListener']/method[@name='onNetworkError' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onNetworkError", "(Ljava/lang/String;)V", "GetOnNetworkError_Ljava_lang_String_Handler:Com.Tealium.Core.Network.INetworkClientListenerInvoker, CalriZa.Platform.Android")]
		void OnNetworkError (string? message);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='NetworkClientListener']/method[@name='onNetworkResponse' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("onNetworkResponse", "(ILjava/lang/String;)V", "GetOnNetworkResponse_ILjava_lang_String_Handler:Com.Tealium.Core.Network.INetworkClientListenerInvoker, CalriZa.Platform.Android")]
		void OnNetworkResponse (int status, string? response);
	}
}
