/*
 * Declares a Java callback interface, extending IExternalListener, with one void method that
 * receives a Java Class object.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Core.Messaging
{
	[global::Android.Runtime.Register ("com/tealium/core/messaging/ValidationChangedListener", "", "Com.Tealium.Core.Messaging.IValidationChangedListenerInvoker")]
	public interface IValidationChangedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Core.Messaging.IExternalListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.core.messaging']/interface[@name='ValidationChangedListener']/method[@name='onRevalidate' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;?&gt;']]"
		[Register ("onRevalidate", "(Ljava/lang/Class;)V", "GetOnRevalidate_Ljava_lang_Class_Handler:Com.Tealium.Core.Messaging.IValidationChangedListenerInvoker, CalriZa.Platform.Android")]
		void OnRevalidate (global::Java.Lang.Class? @override);

	}
}
