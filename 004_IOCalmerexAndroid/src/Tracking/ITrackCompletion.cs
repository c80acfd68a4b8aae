using System;
using Android.Runtime;
using IO.Calmerex.Android;
using Java.Interop;

namespace IO.Calmerex.Android.Tracking {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.calmerex.android.tracking']/interface[@name='TrackCompletion']"
	[Register ("io/calmerex/android/tracking/TrackCompletion", "", "IO.Calmerex.Android.Tracking.ITrackCompletionInvoker")]
	public interface ITrackCompletion : IJavaObject, IDisposable, IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.tracking']/interface[@name='TrackCompletion']/method[@name='onComplete' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onComplete", "(Z)V", "GetOnComplete_ZHandler:IO.Calmerex.Android.Tracking.ITrackCompletionInvoker, ElbeDor.Android.Core")]
		void OnComplete (bool p0);
	}
}
