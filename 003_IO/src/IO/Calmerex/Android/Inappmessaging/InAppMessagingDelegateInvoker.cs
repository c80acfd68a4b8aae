/*
 * Gives the runtime a concrete type for wrapping a Java InAppMessagingDelegate object that has no
 * managed peer, such as one read back through InAppMessaging.Delegate, because the abstract base
 * cannot be instantiated. It adds no behavior, so every callback method it inherits forwards to
 * the Java object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Inappmessaging {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessagingDelegate']"
	[global::Android.Runtime.Register ("io/calmerex/android/inappmessaging/InAppMessagingDelegate", DoNotGenerateAcw=true)]
	internal class InAppMessagingDelegateInvoker : InAppMessagingDelegate {

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper releases it.
		/// </summary>
		public InAppMessagingDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Registered with the Invoker's own type, so the peer type matches this class and
		/// inherited calls reach the Java object's methods virtually.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/inappmessaging/InAppMessagingDelegate", typeof (InAppMessagingDelegateInvoker));

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
