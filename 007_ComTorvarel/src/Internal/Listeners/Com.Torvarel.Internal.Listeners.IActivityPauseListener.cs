/*
 * Declares a Java callback interface, extending IMainListener, with one void method that receives
 * a nullable Android Activity.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// The JNI signature (Landroid/app/Activity;)V takes the platform Activity type directly, so an
	/// implementation receives the managed peer of that Java object.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/ActivityPauseListener", "", "Com.Tealium.Internal.Listeners.IActivityPauseListenerInvoker")]
	public interface IActivityPauseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IMainListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='ActivityPauseListener']/method[@name='onActivityPause' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("onActivityPause", "(Landroid/app/Activity;)V", "GetOnActivityPause_Landroid_app_Activity_Handler:Com.Tealium.Internal.Listeners.IActivityPauseListenerInvoker, CalriZa.Platform.Android")]
		void OnActivityPause (global::Android.App.Activity? p0);

	}
}
