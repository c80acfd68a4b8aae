using System;
using Android.Runtime;
using IO.Calmerex.Android;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Library {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='TrackModule']"
	[Register ("io/calmerex/android/core/library/TrackModule", "", "IO.Calmerex.Android.Core.Library.ITrackModuleInvoker")]
	public interface ITrackModule : IJavaObject, IDisposable, IJavaPeerable, IModule {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='TrackModule']/method[@name='intercept' and count(parameter)=1 and parameter[1][@type='io.calmerex.android.tracking.client.TrackRequest']]"
		[Register ("intercept", "(Lio/calmerex/android/tracking/client/TrackRequest;)Lio/calmerex/android/tracking/client/TrackRequest;", "GetIntercept_Lio_calmerex_android_tracking_client_TrackRequest_Handler:IO.Calmerex.Android.Core.Library.ITrackModuleInvoker, ElbeDor.Android.Core")]
		IO.Calmerex.Android.Tracking.Client.TrackRequest? Intercept (IO.Calmerex.Android.Tracking.Client.TrackRequest? request);
	}
}
