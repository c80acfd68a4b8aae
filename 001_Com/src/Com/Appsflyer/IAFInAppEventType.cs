using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='AFInAppEventType']"
	[Register ("com/appsflyer/AFInAppEventType", "", "Com.Appsflyer.IAFInAppEventTypeInvoker")]
	public interface IAFInAppEventType : IJavaObject, IDisposable, IJavaPeerable {
	}
}
