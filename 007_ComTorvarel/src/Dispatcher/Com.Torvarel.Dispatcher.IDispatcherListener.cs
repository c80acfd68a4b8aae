/*
 * Declares a Java callback interface with two void methods. SuccessfulTrack takes no arguments,
 * while UnsuccessfulTrack carries a nullable message string that an implementation should check
 * for null.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Dispatcher
{
	/// <summary>
	/// Binds to the Java type and its invoker. Both methods return void, so neither callback gives
	/// a value back to the Java caller.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/dispatcher/DispatcherListener", "", "Com.Tealium.Dispatcher.IDispatcherListenerInvoker")]
	public interface IDispatcherListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.dispatcher']/interface[@name='DispatcherListener']/method[@name='successfulTrack' and count(parameter)=0]"
		[Register ("successfulTrack", "()V", "GetSuccessfulTrackHandler:Com.Tealium.Dispatcher.IDispatcherListenerInvoker, CalriZa.Platform.Android")]
		void SuccessfulTrack ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.dispatcher']/interface[@name='DispatcherListener']/method[@name='unsuccessfulTrack' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("unsuccessfulTrack", "(Ljava/lang/String;)V", "GetUnsuccessfulTrack_Ljava_lang_String_Handler:Com.Tealium.Dispatcher.IDispatcherListenerInvoker, CalriZa.Platform.Android")]
		void UnsuccessfulTrack (string? message);

	}
}
