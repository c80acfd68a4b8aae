/*
 * Wraps a Java object implementing the DeepLinkModule Java interface, exposing its only member,
 * Name, to managed code. Reading Name looks up the Java getName method once per instance and calls
 * it on the object's handle, while n_GetName, wrapped in a delegate created once by
 * GetGetNameHandler, serves the reverse direction by reading Name from the managed peer. The
 * constructor validates the handle and holds a global class reference that Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Library {
	[global::Android.Runtime.Register ("io/calmerex/android/core/library/DeepLinkModule", DoNotGenerateAcw=true)]
	internal class IDeepLinkModuleInvoker : global::Java.Lang.Object, global::IO.Calmerex.Android.Core.Library.IDeepLinkModule {
		/// <summary>
		/// Global reference to the wrapped object's runtime class, used for the getName lookup and
		/// freed in Dispose.
		/// </summary>
		IntPtr class_ref;

		static Delegate? cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Resolves the managed peer without taking ownership of the handle and returns its Name as
		/// a new Java string.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Library.IDeepLinkModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Name);
		}
#pragma warning restore 0169

		IntPtr id_getName;
		public unsafe string? Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// The returned local reference is handed to GetString, which frees it after
				// building the managed string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
			}
		}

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

		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/core/library/DeepLinkModule", typeof (IDeepLinkModuleInvoker));

		public static new global::IO.Calmerex.Android.Core.Library.IDeepLinkModule? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Library.IDeepLinkModule> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException, naming the object's actual Java class, when the handle does
		/// not implement DeepLinkModule; this happens before the base constructor stores the
		/// handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Concat ("Unable to convert instance of type '", JNIEnv.GetClassNameFromInstance (handle), "' to type '", "io.calmerex.android.core.library.DeepLinkModule", "'."));
			return handle;
		}

		/// <summary>
		/// The class local reference is promoted to a global one and then deleted, so only the
		/// global reference remains.
		/// </summary>
		public IDeepLinkModuleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Resetting class_ref to zero makes a repeated Dispose skip the delete.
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
