using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Usersync {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.core.usersync']/class[@name='UserSync']"
	[global::Android.Runtime.Register ("io/calmerex/android/core/usersync/UserSync", DoNotGenerateAcw=true)]
	public sealed class UserSync : global::Java.Lang.Object {
		/// <summary>
		/// The Java UserSync class is resolved by this JNI name. Only static calls are made
		/// through it here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/core/usersync/UserSync", typeof (UserSync));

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

		internal UserSync (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.core.usersync']/class[@name='UserSync']/method[@name='setUserSyncScript' and count(parameter)=1 and parameter[1][@type='android.webkit.WebView']]"
		[Register ("setUserSyncScript", "(Landroid/webkit/WebView;)V", "")]
		public static unsafe void SetUserSyncScript (global::Android.Webkit.WebView webView)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((webView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) webView).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserSyncScript.(Landroid/webkit/WebView;)V", __args);
			} finally {
				GC.KeepAlive (webView);
			}
		}
	}
}
