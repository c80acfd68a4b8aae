/*
 * Gives .NET code static access to a Java in-app messaging class through JNI; the class has no
 * instances of its own to use. Each member builds a key from the Java method name and its JNI
 * signature, then passes that key to the shared _members table, which calls the matching static
 * Java method. The Delegate property hands an InAppMessagingDelegate across in either direction.
 * The window-registration methods pass an Android window or popup to Java. Dismiss, Suppress and
 * Unsuppress take no arguments and return nothing to .NET, so their effect happens entirely on the
 * Java side.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Inappmessaging {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessaging']"
	[global::Android.Runtime.Register ("io/calmerex/android/inappmessaging/InAppMessaging", DoNotGenerateAcw=true)]
	public sealed class InAppMessaging : global::Java.Lang.Object {
		/// <summary>
		/// Keyed by the JNI class name, so every static call in this class resolves against that
		/// single Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/inappmessaging/InAppMessaging", typeof (InAppMessaging));

		/// <summary>
		/// Handle of the Java class reference held by _members; it is shared, so callers must not
		/// delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared static table makes instance and static calls resolve through the
		/// same class lookup.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor wraps an existing Java reference, so .NET code never creates an
		/// instance directly; transfer says whether this wrapper takes over the reference.
		/// </summary>
		internal InAppMessaging (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessaging']/method[@name='getDelegate' and count(parameter)=0]"
		public unsafe static global::IO.Calmerex.Android.Inappmessaging.InAppMessagingDelegate Delegate {
			[Register ("getDelegate", "()Lio/calmerex/android/inappmessaging/InAppMessagingDelegate;", "")]
			get {
				// The key is the method name, a dot, and the JNI signature; the signature must
				// match the Java method exactly or the lookup fails.
				const string __id = "getDelegate.()Lio/calmerex/android/inappmessaging/InAppMessagingDelegate;";
				try {
					// The result is a fresh JNI local reference, which may be null if Java
					// returned null.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// TransferLocalRef hands the local reference to the returned wrapper, so it is
					// not deleted here; a Java null comes back as null.
					return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Inappmessaging.InAppMessagingDelegate>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setDelegate", "(Lio/calmerex/android/inappmessaging/InAppMessagingDelegate;)V", "")]
			set {
				const string __id = "setDelegate.(Lio/calmerex/android/inappmessaging/InAppMessagingDelegate;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value becomes IntPtr.Zero, which Java receives as null and so clears
					// the delegate.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					// Keeps the managed wrapper alive until the Java call returns, so its handle
					// stays valid for the whole call.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessaging']/method[@name='isPresenting' and count(parameter)=0]"
		public unsafe static bool IsPresenting {
			[Register ("isPresenting", "()Z", "")]
			get {
				const string __id = "isPresenting.()Z";
				try {
					// The Java boolean is returned as is; nothing is cached, so each read asks
					// Java again.
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
					return __rm;
				} finally {
				}
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessaging']/method[@name='dismiss' and count(parameter)=0]"
		[Register ("dismiss", "()V", "")]
		public unsafe static void Dismiss ()
		{
			const string __id = "dismiss.()V";
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessaging']/method[@name='registerPopupWindow' and count(parameter)=1 and parameter[1][@type='android.widget.PopupWindow']]"
		[Register ("registerPopupWindow", "(Landroid/widget/PopupWindow;)V", "")]
		public unsafe static void RegisterPopupWindow (global::Android.Widget.PopupWindow? popupWindow)
		{
			const string __id = "registerPopupWindow.(Landroid/widget/PopupWindow;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One stack slot holds the window handle; a null popup is passed to Java as null.
				__args [0] = new JniArgumentValue ((popupWindow == null) ? IntPtr.Zero : ((global::Java.Lang.Object) popupWindow).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Prevents collection of the popup wrapper while Java still reads its handle
				// during the call.
				GC.KeepAlive (popupWindow);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessaging']/method[@name='registerWindow' and count(parameter)=1 and parameter[1][@type='android.view.Window']]"
		[Register ("registerWindow", "(Landroid/view/Window;)V", "")]
		public unsafe static void RegisterWindow (global::Android.Views.Window? window)
		{
			const string __id = "registerWindow.(Landroid/view/Window;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same marshalling as RegisterPopupWindow, but for an Android.Views.Window.
				__args [0] = new JniArgumentValue ((window == null) ? IntPtr.Zero : ((global::Java.Lang.Object) window).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (window);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessaging']/method[@name='suppress' and count(parameter)=0]"
		[Register ("suppress", "()V", "")]
		public unsafe static void Suppress ()
		{
			const string __id = "suppress.()V";
			try {
				// Suppress and Unsuppress take no arguments; any pairing between them is enforced
				// on the Java side.
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessaging']/method[@name='unsuppress' and count(parameter)=0]"
		[Register ("unsuppress", "()V", "")]
		public unsafe static void Unsuppress ()
		{
			const string __id = "unsuppress.()V";
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

	}
}
