using System;
using Android.Runtime;
using IO.Calmerex.Android;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Library {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='ActionModule']"
	[Register ("io/calmerex/android/core/library/ActionModule", "", "IO.Calmerex.Android.Core.Library.IActionModuleInvoker")]
	public interface IActionModule : IJavaObject, IDisposable, IJavaPeerable, IModule {

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='ActionModule']/method[@name='receive' and count(parameter)=2 and parameter[1][@type='io.calmerex.android.tracking.client.TrackResponse'] and parameter[2][@type='io.calmerex.android.tracking.client.TrackRequest']]"
		[Register ("receive", "(Lio/calmerex/android/tracking/client/TrackResponse;Lio/calmerex/android/tracking/client/TrackRequest;)V", "GetReceive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_Handler:IO.Calmerex.Android.Core.Library.IActionModuleInvoker, ElbeDor.Android.Core")]
		void Receive (IO.Calmerex.Android.Tracking.Client.TrackResponse? trackResponse, IO.Calmerex.Android.Tracking.Client.TrackRequest? trackRequest);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='ActionModule']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler:IO.Calmerex.Android.Core.Library.IActionModuleInvoker, ElbeDor.Android.Core")]
		void Reset ();

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.core.library']/interface[@name='ActionModule']/method[@name='resetAll' and count(parameter)=0]"
		[Register ("resetAll", "()V", "GetResetAllHandler:IO.Calmerex.Android.Core.Library.IActionModuleInvoker, ElbeDor.Android.Core")]
		void ResetAll ();
	}
}
