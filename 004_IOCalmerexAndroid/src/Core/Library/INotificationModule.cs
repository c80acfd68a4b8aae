using System;
using Android.Runtime;
using IO.Calmerex.Android;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Library {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='NotificationModule']"
	[Register ("io/calmerex/android/core/library/NotificationModule", "", "IO.Calmerex.Android.Core.Library.INotificationModuleInvoker")]
	public interface INotificationModule : IJavaObject, IDisposable, IJavaPeerable, IModule {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='NotificationModule']/method[@name='unsubscribe' and count(parameter)=0]"
		[Register ("unsubscribe", "()V", "GetUnsubscribeHandler:IO.Calmerex.Android.Core.Library.INotificationModuleInvoker, ElbeDor.Android.Core")]
		void Unsubscribe ();
	}
}
