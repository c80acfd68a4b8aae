/*
 * Declares an IMainListener callback with one void method that takes a single boolean.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// The JNI signature (Z)V takes a Java boolean. IBatteryUpdateListener has the same shape but
	/// extends IBackgroundListener, while this interface extends IMainListener.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/MobileCompanionUpdateListener", "", "Com.Tealium.Internal.Listeners.IMobileCompanionUpdateListenerInvoker")]
	public interface IMobileCompanionUpdateListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IMainListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='MobileCompanionUpdateListener']/method[@name='onMobileCompanionUpdate' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onMobileCompanionUpdate", "(Z)V", "GetOnMobileCompanionUpdate_ZHandler:Com.Tealium.Internal.Listeners.IMobileCompanionUpdateListenerInvoker, CalriZa.Platform.Android")]
		void OnMobileCompanionUpdate (bool p0);

	}
}
