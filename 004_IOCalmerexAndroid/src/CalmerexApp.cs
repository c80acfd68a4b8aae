using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android']/class[@name='CalmerexApp']"
	[global::Android.Runtime.Register ("io/calmerex/android/CalmerexApp", DoNotGenerateAcw=true)]
	public sealed class CalmerexApp : global::Java.Lang.Object {
		/// <summary>
		/// The Java CalmerexApp class is resolved by this JNI name. Only static calls are made
		/// through it here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/CalmerexApp", typeof (CalmerexApp));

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

		internal CalmerexApp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android']/class[@name='CalmerexApp']/method[@name='setup' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='io.calmerex.android.core.config.Config']]"
		[Register ("setup", "(Landroid/content/Context;Ljava/lang/String;Lio/calmerex/android/core/config/Config;)V", "")]
		public static unsafe void Setup (global::Android.Content.Context context, string appKey, global::IO.Calmerex.Android.Core.Config.Config? config)
		{
			// A null config reaches Java as null, and the SDK then runs with its defaults.
			IntPtr native_appKey = JNIEnv.NewString (appKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_appKey);
				__args [2] = new JniArgumentValue ((config == null) ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setup.(Landroid/content/Context;Ljava/lang/String;Lio/calmerex/android/core/config/Config;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_appKey);
				GC.KeepAlive (context);
				GC.KeepAlive (config);
			}
		}
	}
}
