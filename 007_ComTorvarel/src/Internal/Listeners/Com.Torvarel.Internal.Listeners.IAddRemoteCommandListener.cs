/*
 * Declares an IMainListener callback with one void method that receives a nullable RemoteCommand
 * from the Internal.Tagbridge namespace.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// The JNI signature passes the RemoteCommand as a Java object reference, so the implementation
	/// receives its managed peer. The method returns nothing to the Java caller.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/AddRemoteCommandListener", "", "Com.Tealium.Internal.Listeners.IAddRemoteCommandListenerInvoker")]
	public interface IAddRemoteCommandListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IMainListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='AddRemoteCommandListener']/method[@name='onAddRemoteCommand' and count(parameter)=1 and parameter[1][@type='com.tealium.internal.tagbridge.RemoteCommand']]"
		[Register ("onAddRemoteCommand", "(Lcom/tealium/internal/tagbridge/RemoteCommand;)V", "GetOnAddRemoteCommand_Lcom_tealium_internal_tagbridge_RemoteCommand_Handler:Com.Tealium.Internal.Listeners.IAddRemoteCommandListenerInvoker, CalriZa.Platform.Android")]
		void OnAddRemoteCommand (global::Com.Torvarel.Internal.Tagbridge.RemoteCommand? p0);

	}
}
