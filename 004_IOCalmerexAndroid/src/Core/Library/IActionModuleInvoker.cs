/*
 * Wraps a Java object that implements the ActionModule Java interface so managed code can call it
 * through JNI. The public members Receive, Reset, ResetAll and Name each look up their Java method
 * ID on first use, cache it in a per-instance field and invoke it on the object's handle. The
 * static n_ methods run the other direction: each resolves the managed peer from a JNI handle and
 * forwards to the same interface member, wrapped in a delegate that its Get...Handler method
 * creates once. The constructor validates the handle against the interface and keeps a global
 * reference to the object's class for method lookups, which Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Library {
	[global::Android.Runtime.Register ("io/calmerex/android/core/library/ActionModule", DoNotGenerateAcw=true)]
	internal class IActionModuleInvoker : global::Java.Lang.Object, global::IO.Calmerex.Android.Core.Library.IActionModule {
		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object, set in the
		/// constructor; every method ID lookup uses it, and Dispose deletes it and zeroes it.
		/// </summary>
		IntPtr class_ref;
		static Delegate? cb_receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the marshalling delegate around n_Receive on the first call and stores it in the
		/// static field, so later calls return the same delegate.
		/// </summary>
		static Delegate GetReceive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_Handler ()
		{
			if (cb_receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_ == null)
				cb_receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_);
			return cb_receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_;
		}

		/// <summary>
		/// The JNI arguments are the environment, the receiving object and the two argument
		/// handles; DoNotTransfer leaves ownership of every reference with the caller.
		/// </summary>
		static void n_Receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_trackResponse, IntPtr native_trackRequest)
		{
			global::IO.Calmerex.Android.Core.Library.IActionModule __this = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Library.IActionModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::IO.Calmerex.Android.Tracking.Client.TrackResponse? trackResponse = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Tracking.Client.TrackResponse> (native_trackResponse, JniHandleOwnership.DoNotTransfer);
			global::IO.Calmerex.Android.Tracking.Client.TrackRequest? trackRequest = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Tracking.Client.TrackRequest> (native_trackRequest, JniHandleOwnership.DoNotTransfer);
			__this.Receive (trackResponse!, trackRequest!);
		}
#pragma warning restore 0169

		IntPtr id_receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_;
		public unsafe void Receive (global::IO.Calmerex.Android.Tracking.Client.TrackResponse? trackResponse, global::IO.Calmerex.Android.Tracking.Client.TrackRequest? trackRequest)
		{
			// The ID is resolved against class_ref once per instance and reused; the signature
			// names two object parameters and a void return and must match the Java method
			// exactly.
			if (id_receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_ == IntPtr.Zero)
				id_receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_ = JNIEnv.GetMethodID (class_ref, "receive", "(Lio/calmerex/android/tracking/client/TrackResponse;Lio/calmerex/android/tracking/client/TrackRequest;)V");
			// Slots follow the order of the Java signature, response first and request second.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (trackResponse);
			__args [1] = new JValue (trackRequest);
			JNIEnv.CallVoidMethod (Handle, id_receive_Lio_calmerex_android_tracking_client_TrackResponse_Lio_calmerex_android_tracking_client_TrackRequest_, __args);
		}

		static Delegate? cb_reset;
#pragma warning disable 0169
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Forwards a reset arriving through JNI to the managed peer of the handle.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Calmerex.Android.Core.Library.IActionModule __this = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Library.IActionModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Reset ();
		}
#pragma warning restore 0169

		IntPtr id_reset;
		public unsafe void Reset ()
		{
			if (id_reset == IntPtr.Zero)
				id_reset = JNIEnv.GetMethodID (class_ref, "reset", "()V");
			JNIEnv.CallVoidMethod (Handle, id_reset);
		}

		static Delegate? cb_resetAll;
#pragma warning disable 0169
		static Delegate GetResetAllHandler ()
		{
			if (cb_resetAll == null)
				cb_resetAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetAll);
			return cb_resetAll;
		}

		static void n_ResetAll (IntPtr jnienv, IntPtr native__this)
		{
			global::IO.Calmerex.Android.Core.Library.IActionModule __this = global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Library.IActionModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ResetAll ();
		}
#pragma warning restore 0169

		IntPtr id_resetAll;
		/// <summary>
		/// Uses the same lazy ID caching as Reset, against the resetAll Java method.
		/// </summary>
		public unsafe void ResetAll ()
		{
			if (id_resetAll == IntPtr.Zero)
				id_resetAll = JNIEnv.GetMethodID (class_ref, "resetAll", "()V");
			JNIEnv.CallVoidMethod (Handle, id_resetAll);
		}

		static Delegate? cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Reads Name from the managed peer and hands it back to JNI as a newly created Java
		/// string.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Library.IActionModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Name);
		}
#pragma warning restore 0169

		IntPtr id_getName;
		public unsafe string? Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString take over the local reference returned by the
				// Java call and release it after converting it to a managed string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Class of the Java interface itself, held by _members, unlike class_ref, which is the
		/// object's concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Peer member table bound to the Java interface name; java_class_ref and ThresholdType
		/// both read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/core/library/ActionModule", typeof (IActionModuleInvoker));

		public static new global::IO.Calmerex.Android.Core.Library.IActionModule? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Library.IActionModule> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor receives the handle; an object that is not an instance
		/// of the interface raises InvalidCastException naming its actual class and the expected
		/// one.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Concat ("Unable to convert instance of type '", JNIEnv.GetClassNameFromInstance (handle), "' to type '", "io.calmerex.android.core.library.ActionModule", "'."));
			return handle;
		}

		/// <summary>
		/// GetObjectClass yields a local reference, so it is promoted to a global reference that
		/// outlives this call and the local one is deleted right away.
		/// </summary>
		public IActionModuleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Zeroing class_ref after deleting it keeps a second Dispose from deleting the same global
		/// reference again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

	}
}
