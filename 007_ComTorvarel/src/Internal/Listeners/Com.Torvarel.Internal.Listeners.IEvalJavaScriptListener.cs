/*
 * Declares an IMainListener callback with one void method that receives a nullable string.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// Bound to Java onEvalJavaScript with JNI signature (Ljava/lang/String;)V. The Java String
	/// crosses JNI as a managed string, which may be null.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/EvalJavaScriptListener", "", "Com.Tealium.Internal.Listeners.IEvalJavaScriptListenerInvoker")]
	public interface IEvalJavaScriptListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IMainListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='EvalJavaScriptListener']/method[@name='onEvalJavaScript' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onEvalJavaScript", "(Ljava/lang/String;)V", "GetOnEvalJavaScript_Ljava_lang_String_Handler:Com.Tealium.Internal.Listeners.IEvalJavaScriptListenerInvoker, CalriZa.Platform.Android")]
		void OnEvalJavaScript (string? p0);

	}
}
