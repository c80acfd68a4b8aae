using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Config {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.core.config']/class[@name='Config']"
	[global::Android.Runtime.Register ("io/calmerex/android/core/config/Config", DoNotGenerateAcw=true)]
	public class Config : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/core/config/Config", typeof (Config));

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

		protected Config (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
