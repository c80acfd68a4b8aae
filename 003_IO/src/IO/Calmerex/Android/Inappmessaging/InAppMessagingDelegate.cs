/*
 * Maps the callbacks of a Java delegate class to overridable .NET methods, so managed code can
 * react to presentation and dismissal events and decide whether a URL opens. Each callback has
 * four parts: a cached delegate field, a handler getter named in its Register attribute, a static
 * n_ method that Java calls, and a public virtual method. When Java fires a callback, the n_
 * method finds the managed peer, converts the JNI arguments, and calls the virtual method, so a
 * subclass override runs. If the override is absent, or it calls the base method, the base method
 * calls back into the Java implementation. An instance is installed through
 * InAppMessaging.Delegate.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Inappmessaging {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessagingDelegate']"
	[global::Android.Runtime.Register ("io/calmerex/android/inappmessaging/InAppMessagingDelegate", DoNotGenerateAcw=true)]
	public abstract class InAppMessagingDelegate : global::Java.Lang.Object {
		/// <summary>
		/// Shared lookup table for the Java class; the Invoker subclass keeps its own table instead
		/// of this one.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/inappmessaging/InAppMessagingDelegate", typeof (InAppMessagingDelegate));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Protected, so only subclasses and the runtime wrap Java references; a managed subclass
		/// is how callbacks get overridden.
		/// </summary>
		protected InAppMessagingDelegate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Starts null and is filled on the first request for the handler, then reused for every
		/// later request.
		/// </summary>
		static Delegate? cb_onDismissed_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on OnDismissed; the runtime calls it when binding the
		/// Java method to n_OnDismissed for a managed subclass.
		/// </summary>
		static Delegate GetOnDismissed_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The cast picks the delegate shape of two pointers plus two object references
			// returning void, which matches n_OnDismissed's parameter list.
			if (cb_onDismissed_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onDismissed_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnDismissed_Ljava_lang_String_Ljava_lang_String_);
			return cb_onDismissed_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point that Java calls; the IntPtr arguments are JNI references owned by the Java
		/// caller.
		/// </summary>
		static void n_OnDismissed_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_campaignId, IntPtr native_shortenId)
		{
			// DoNotTransfer leaves ownership of the references with Java; the lookup returns the
			// existing managed peer, so the call reaches the subclass instance.
			var __this = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Inappmessaging.InAppMessagingDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? campaignId = global::Android.Runtime.JNIEnv.GetString (native_campaignId, JniHandleOwnership.DoNotTransfer)!;
			// shortenId may be null, and a null Java string arrives as a null .NET string; the !
			// only silences the nullability warning.
			string? shortenId = global::Android.Runtime.JNIEnv.GetString (native_shortenId, JniHandleOwnership.DoNotTransfer);
			// The virtual call dispatches to the subclass override, if any.
			__this.OnDismissed (campaignId!, shortenId!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessagingDelegate']/method[@name='onDismissed' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("onDismissed", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnDismissed_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnDismissed (string campaignId, string? shortenId)
		{
			const string __id = "onDismissed.(Ljava/lang/String;Ljava/lang/String;)V";
			// Both strings become new JNI local references, which must be freed after the call.
			var native_campaignId = JNIEnv.NewString (campaignId);
			var native_shortenId = JNIEnv.NewString (shortenId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_campaignId);
				__args [1] = new JniArgumentValue (native_shortenId);
				// When this is a managed subclass, the call to the Java implementation is made
				// non-virtually, so calling base.OnDismissed from an override does not loop back
				// into the override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Freeing both local references in finally keeps them from piling up in the JNI
				// local reference table, even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_campaignId);
				JNIEnv.DeleteLocalRef (native_shortenId);
			}
		}

		/// <summary>
		/// The same four-part wiring as onDismissed, for the onPresented callback with the same two
		/// string arguments.
		/// </summary>
		static Delegate? cb_onPresented_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnPresented_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onPresented_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onPresented_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnPresented_Ljava_lang_String_Ljava_lang_String_);
			return cb_onPresented_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnPresented_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_campaignId, IntPtr native_shortenId)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Inappmessaging.InAppMessagingDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? campaignId = global::Android.Runtime.JNIEnv.GetString (native_campaignId, JniHandleOwnership.DoNotTransfer)!;
			string? shortenId = global::Android.Runtime.JNIEnv.GetString (native_shortenId, JniHandleOwnership.DoNotTransfer);
			__this.OnPresented (campaignId!, shortenId!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessagingDelegate']/method[@name='onPresented' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("onPresented", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnPresented_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnPresented (string campaignId, string? shortenId)
		{
			const string __id = "onPresented.(Ljava/lang/String;Ljava/lang/String;)V";
			var native_campaignId = JNIEnv.NewString (campaignId);
			var native_shortenId = JNIEnv.NewString (shortenId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_campaignId);
				__args [1] = new JniArgumentValue (native_shortenId);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_campaignId);
				JNIEnv.DeleteLocalRef (native_shortenId);
			}
		}

		/// <summary>
		/// Callback with no arguments, so it uses the shorter two-pointer delegate shape.
		/// </summary>
		static Delegate? cb_onWindowDismissed;
#pragma warning disable 0169
		static Delegate GetOnWindowDismissedHandler ()
		{
			if (cb_onWindowDismissed == null)
				cb_onWindowDismissed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnWindowDismissed);
			return cb_onWindowDismissed;
		}

		/// <summary>
		/// No arguments to convert; the method only finds the peer and forwards the call.
		/// </summary>
		static void n_OnWindowDismissed (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Inappmessaging.InAppMessagingDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnWindowDismissed ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessagingDelegate']/method[@name='onWindowDismissed' and count(parameter)=0]"
		[Register ("onWindowDismissed", "()V", "GetOnWindowDismissedHandler")]
		public virtual unsafe void OnWindowDismissed ()
		{
			const string __id = "onWindowDismissed.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Same no-argument wiring as onWindowDismissed, for the window-presented event.
		/// </summary>
		static Delegate? cb_onWindowPresented;
#pragma warning disable 0169
		static Delegate GetOnWindowPresentedHandler ()
		{
			if (cb_onWindowPresented == null)
				cb_onWindowPresented = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnWindowPresented);
			return cb_onWindowPresented;
		}

		static void n_OnWindowPresented (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Inappmessaging.InAppMessagingDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnWindowPresented ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessagingDelegate']/method[@name='onWindowPresented' and count(parameter)=0]"
		[Register ("onWindowPresented", "()V", "GetOnWindowPresentedHandler")]
		public virtual unsafe void OnWindowPresented ()
		{
			const string __id = "onWindowPresented.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// This is the only callback with a return value; its delegate shape ends in Z, the JNI
		/// type for boolean.
		/// </summary>
		static Delegate? cb_shouldOpenURL_Landroid_net_Uri_;
#pragma warning disable 0169
		static Delegate GetShouldOpenURL_Landroid_net_Uri_Handler ()
		{
			if (cb_shouldOpenURL_Landroid_net_Uri_ == null)
				cb_shouldOpenURL_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShouldOpenURL_Landroid_net_Uri_);
			return cb_shouldOpenURL_Landroid_net_Uri_;
		}

		/// <summary>
		/// The value returned here goes straight back to the Java caller.
		/// </summary>
		static bool n_ShouldOpenURL_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Inappmessaging.InAppMessagingDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java Uri without taking ownership; a null Java URI becomes null despite
			// the !.
			var url = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_url, JniHandleOwnership.DoNotTransfer)!;
			// An override can return false, and Java then receives false as the answer to
			// shouldOpenURL.
			bool __ret = __this.ShouldOpenURL (url);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.inappmessaging']/class[@name='InAppMessagingDelegate']/method[@name='shouldOpenURL' and count(parameter)=1 and parameter[1][@type='android.net.Uri']]"
		[Register ("shouldOpenURL", "(Landroid/net/Uri;)Z", "GetShouldOpenURL_Landroid_net_Uri_Handler")]
		public virtual unsafe bool ShouldOpenURL (global::Android.Net.Uri? url)
		{
			const string __id = "shouldOpenURL.(Landroid/net/Uri;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				// The base implementation returns whatever the Java shouldOpenURL decides for this
				// URL.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the Uri wrapper alive until Java has finished reading its handle.
				GC.KeepAlive (url);
			}
		}

	}
}
