/*
 * Declares an IBackgroundListener callback with one void method, OnDisable, that takes a nullable
 * object of a type from the Com.Torvarel.Library namespace.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// The JNI signature passes that object as a Java reference and returns void, so the
	/// implementation cannot report a result back to the caller.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/DisableListener", "", "Com.Tealium.Internal.Listeners.IDisableListenerInvoker")]
	public interface IDisableListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='DisableListener']/method[@name='onDisable' and count(parameter)=1 and parameter[1][@type='com.tealium.library.Tealium']]"
		[Register ("onDisable", "(Lcom/tealium/library/Tealium;)V", "GetOnDisable_Lcom_tealium_library_Tealium_Handler:Com.Tealium.Internal.Listeners.IDisableListenerInvoker, CalriZa.Platform.Android")]
		void OnDisable (global::Com.Torvarel.Library.Tealium? p0);

	}
}
