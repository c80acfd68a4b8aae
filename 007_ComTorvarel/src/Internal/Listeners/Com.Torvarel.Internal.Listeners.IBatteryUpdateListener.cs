/*
 * Declares an IBackgroundListener callback with one void method, OnBatteryUpdate, that takes a
 * single boolean.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Torvarel.Internal.Listeners
{
	/// <summary>
	/// The JNI signature (Z)V means a Java boolean goes in and no result comes out. The binding
	/// names the parameter only p0, so the signature does not say what the boolean means.
	/// </summary>
	[global::Android.Runtime.Register ("com/tealium/internal/listeners/BatteryUpdateListener", "", "Com.Tealium.Internal.Listeners.IBatteryUpdateListenerInvoker")]
	public interface IBatteryUpdateListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Com.Torvarel.Internal.Listeners.IBackgroundListener
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.internal.listeners']/interface[@name='BatteryUpdateListener']/method[@name='onBatteryUpdate' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onBatteryUpdate", "(Z)V", "GetOnBatteryUpdate_ZHandler:Com.Tealium.Internal.Listeners.IBatteryUpdateListenerInvoker, CalriZa.Platform.Android")]
		void OnBatteryUpdate (bool p0);

	}
}
