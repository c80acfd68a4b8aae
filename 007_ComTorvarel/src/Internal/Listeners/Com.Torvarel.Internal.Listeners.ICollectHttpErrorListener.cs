/*
 * Declares an IBackgroundListener callback with one void method that takes a nullable string and a
 * nullable Java Throwable.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// In the JNI signature the string comes first and the Throwable second. The Throwable arrives
	/// as a managed Java.Lang.Throwable peer passed as an argument, and either value may be null.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/CollectHttpErrorListener", "", "Com.Tealium.Internal.Listeners.ICollectHttpErrorListenerInvoker")]
	public interface ICollectHttpErrorListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='CollectHttpErrorListener']/method[@name='onCollectHttpError' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
		[Register ("onCollectHttpError", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "GetOnCollectHttpError_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Tealium.Internal.Listeners.ICollectHttpErrorListenerInvoker, CalriZa.Platform.Android")]
		void OnCollectHttpError (string? p0, global::Java.Lang.Throwable? p1);

	}
}
