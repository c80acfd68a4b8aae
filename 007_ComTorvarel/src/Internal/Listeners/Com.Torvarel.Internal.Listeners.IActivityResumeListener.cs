/*
 * Declares the resume counterpart of IActivityPauseListener: an IMainListener with one void
 * method, OnActivityResume, that takes a nullable Android Activity.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// Bound to Java onActivityResume with JNI signature (Landroid/app/Activity;)V. The invoker
	/// named here wraps Java-side implementations of the interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/ActivityResumeListener", "", "Com.Tealium.Internal.Listeners.IActivityResumeListenerInvoker")]
	public interface IActivityResumeListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IMainListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='ActivityResumeListener']/method[@name='onActivityResume' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("onActivityResume", "(Landroid/app/Activity;)V", "GetOnActivityResume_Landroid_app_Activity_Handler:Com.Tealium.Internal.Listeners.IActivityResumeListenerInvoker, CalriZa.Platform.Android")]
		void OnActivityResume (global::Android.App.Activity? p0);

	}
}
