/*
 * Exposes one static Java method that takes a token string. The method converts the managed string
 * to a Java string and releases it after the call. Apart from the shared _members lookup table the
 * wrapper holds no state, and its only constructor wraps an existing Java reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Notifications {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='Notifications']"
	[global::Android.Runtime.RegisterAttribute ("io/calmerex/android/notifications/Notifications", DoNotGenerateAcw=true)]
	public sealed class Notifications : global::Java.Lang.Object {
		/// <summary>
		/// Resolves the Java class by its JNI path; the static call below finds its method through
		/// this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/notifications/Notifications", typeof (Notifications));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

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

		internal Notifications (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='Notifications']/method[@name='registerFCMToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("registerFCMToken", "(Ljava/lang/String;)V", "")]
		public static unsafe void RegisterFCMToken (string? token)
		{
			// The Java string is created before the try so that the finally always has a handle to
			// delete.
			IntPtr native_token = JNIEnv.NewString (token);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_token);
				// Invoked statically with the descriptor "(Ljava/lang/String;)V", so no instance
				// is needed and no result comes back; whatever the Java method does with the token
				// happens on the Java side.
				_members.StaticMethods.InvokeVoidMethod ("registerFCMToken.(Ljava/lang/String;)V", __args);
			} finally {
				// Frees the local string reference whether or not the Java call throws, so
				// repeated registrations do not pile up references.
				JNIEnv.DeleteLocalRef (native_token);
			}
		}
	}
}
