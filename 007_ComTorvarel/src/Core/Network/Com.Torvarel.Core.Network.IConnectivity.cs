/*
 * Declares a Java interface for querying network state. ConnectionType returns a nullable string,
 * and IsConnected and IsConnectedWifi are read-only properties backed by Java methods that take no
 * arguments and return boolean.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Network
{
	/// <summary>
	/// Ties the interface to its Java type and to the invoker type that wraps Java-side
	/// implementations of it.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/core/network/Connectivity", "", "Com.Tealium.Core.Network.IConnectivityInvoker")]
	public interface IConnectivity : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='Connectivity']/method[@name='connectionType' and count(parameter)=0]"
		[Register ("connectionType", "()Ljava/lang/String;", "GetConnectionTypeHandler:Com.Tealium.Core.Network.IConnectivityInvoker, CalriZa.Platform.Android")]
		string? ConnectionType ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='Connectivity']/method[@name='isConnected' and count(parameter)=0]"
		bool IsConnected {
			// The getter is bound to Java isConnected with JNI signature ()Z, a no-argument
			// boolean method exposed here as a property.
			[Register ("isConnected", "()Z", "GetIsConnectedHandler:Com.Tealium.Core.Network.IConnectivityInvoker, CalriZa.Platform.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.network']/interface[@name='Connectivity']/method[@name='isConnectedWifi' and count(parameter)=0]"
		bool IsConnectedWifi {
			// Bound to isConnectedWifi the same way. It is a separate Java method, so reading both
			// properties makes two JNI calls, and the two answers are not read together as one
			// value.
			[Register ("isConnectedWifi", "()Z", "GetIsConnectedWifiHandler:Com.Tealium.Core.Network.IConnectivityInvoker, CalriZa.Platform.Android")]
			get;
		}
	}
}
