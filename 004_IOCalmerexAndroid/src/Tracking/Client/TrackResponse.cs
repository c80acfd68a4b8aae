using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Tracking.Client {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.tracking.client']/class[@name='TrackResponse']"
	[global::Android.Runtime.Register ("io/calmerex/android/tracking/client/TrackResponse", DoNotGenerateAcw=true)]
	public sealed class TrackResponse : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/tracking/client/TrackResponse", typeof (TrackResponse));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal TrackResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
