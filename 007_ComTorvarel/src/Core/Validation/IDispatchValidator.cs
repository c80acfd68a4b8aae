/*
 * Declares the managed IDispatchValidator contract and the invoker that fronts Java objects
 * implementing DispatchValidator. The interface's Register attribute names the invoker, so a Java
 * DispatchValidator passed to managed code is wrapped in it. Managed calls to ShouldDrop,
 * ShouldQueue, Enabled and Name then reach Java through method IDs looked up lazily on the
 * object's own class. In the other direction, the static n_ methods let Java call into a managed
 * implementation. They are reached through delegates that the Get...Handler methods cache, and
 * each one finds the managed peer for Java's this and forwards the call.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Validation {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.validation']/interface[@name='DispatchValidator']"
	[Register ("com/torvarel/core/validation/DispatchValidator", "", "Com.Torvarel.Core.Validation.IDispatchValidatorInvoker")]
	[global::System.Runtime.InteropServices.Guid ("CE7FD129-9C11-4404-B75A-1B80130B64DF")]
	public partial interface IDispatchValidator : IModule, IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.validation']/interface[@name='DispatchValidator']/method[@name='shouldDrop' and count(parameter)=1 and parameter[1][@type='com.torvarel.dispatcher.Dispatch']]"
		[Register ("shouldDrop", "(Lcom/torvarel/dispatcher/Dispatch;)Z", "GetShouldDrop_Lcom_torvarel_dispatcher_Dispatch_Handler:Com.Torvarel.Core.Validation.IDispatchValidatorInvoker, CalriZa.Platform.Android")]
		bool ShouldDrop (global::Com.Torvarel.Dispatcher.IDispatch dispatch);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.validation']/interface[@name='DispatchValidator']/method[@name='shouldQueue' and count(parameter)=1 and parameter[1][@type='com.torvarel.dispatcher.Dispatch']]"
		[Register ("shouldQueue", "(Lcom/torvarel/dispatcher/Dispatch;)Z", "GetShouldQueue_Lcom_torvarel_dispatcher_Dispatch_Handler:Com.Torvarel.Core.Validation.IDispatchValidatorInvoker, CalriZa.Platform.Android")]
		bool ShouldQueue (global::Com.Torvarel.Dispatcher.IDispatch dispatch);

	}

	/// <summary>
	/// DoNotGenerateAcw means no Java class is produced for this type. It only fronts Java objects
	/// that already implement the interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/validation/DispatchValidator", DoNotGenerateAcw=true)]
	internal class IDispatchValidatorInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Validation.IDispatchValidator {

		/// <summary>
		/// Per-instance global reference to the wrapped object's runtime class, not to the
		/// interface. Method IDs below are resolved against it, so each invoker caches its own IDs.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface class itself, which Validate uses for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for the handle through the Java.Lang.Object lookup, which
		/// builds one via the registered invoker when needed.
		/// </summary>
		public static new global::Com.Torvarel.Core.Validation.IDispatchValidator? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Validation.IDispatchValidator> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so a handle whose object does not implement
		/// DispatchValidator throws before the base constructor runs. The message names the
		/// object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.torvarel.core.validation.DispatchValidator'.");
			return handle;
		}

		public IDispatchValidatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. Promoting it to a global one keeps the
			// class usable after this JNI frame. The local reference is deleted at once so it
			// doesn't linger in the local-reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after deletion makes a second Dispose skip DeleteGlobalRef instead of
			// freeing the same reference twice. The class reference is released before the base
			// releases the object handle.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Kept in a static field so the delegate stays reachable for as long as Java may call the
		/// native entry point built from it.
		/// </summary>
		static Delegate? cb_shouldDrop_Lcom_torvarel_dispatcher_Dispatch_;
#pragma warning disable 0169
		static Delegate GetShouldDrop_Lcom_torvarel_dispatcher_Dispatch_Handler ()
		{
			// Wraps n_ShouldDrop on first request. JNINativeWrapper routes managed exceptions back
			// to Java instead of letting them cross the native boundary.
			if (cb_shouldDrop_Lcom_torvarel_dispatcher_Dispatch_ == null)
				cb_shouldDrop_Lcom_torvarel_dispatcher_Dispatch_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShouldDrop_Lcom_torvarel_dispatcher_Dispatch_);
			return cb_shouldDrop_Lcom_torvarel_dispatcher_Dispatch_;
		}

		static bool n_ShouldDrop_Lcom_torvarel_dispatcher_Dispatch_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dispatch)
		{
			// DoNotTransfer is used because Java still owns both references during the callback.
			// The wrapper must not release them. dispatch is null when Java passed null.
			global::Com.Torvarel.Core.Validation.IDispatchValidator __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Validation.IDispatchValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Torvarel.Dispatcher.IDispatch? dispatch = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatch> (native_dispatch, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldDrop (dispatch);
		}
#pragma warning restore 0169

		IntPtr id_shouldDrop_Lcom_torvarel_dispatcher_Dispatch_;
		public unsafe bool ShouldDrop (global::Com.Torvarel.Dispatcher.IDispatch dispatch)
		{
			if (id_shouldDrop_Lcom_torvarel_dispatcher_Dispatch_ == IntPtr.Zero)
				id_shouldDrop_Lcom_torvarel_dispatcher_Dispatch_ = JNIEnv.GetMethodID (class_ref, "shouldDrop", "(Lcom/torvarel/dispatcher/Dispatch;)Z");
			JValue* __args = stackalloc JValue [1];
			// A null dispatch goes to Java as null. A non-null one that isn't a Java.Lang.Object
			// throws InvalidCastException.
			__args [0] = new JValue (dispatch == null ? IntPtr.Zero : ((global::Java.Lang.Object) dispatch).Handle);
			var __ret = JNIEnv.CallBooleanMethod (Handle, id_shouldDrop_Lcom_torvarel_dispatcher_Dispatch_, __args);
			return __ret;
		}

		static Delegate? cb_shouldQueue_Lcom_torvarel_dispatcher_Dispatch_;
#pragma warning disable 0169
		static Delegate GetShouldQueue_Lcom_torvarel_dispatcher_Dispatch_Handler ()
		{
			if (cb_shouldQueue_Lcom_torvarel_dispatcher_Dispatch_ == null)
				cb_shouldQueue_Lcom_torvarel_dispatcher_Dispatch_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShouldQueue_Lcom_torvarel_dispatcher_Dispatch_);
			return cb_shouldQueue_Lcom_torvarel_dispatcher_Dispatch_;
		}

		static bool n_ShouldQueue_Lcom_torvarel_dispatcher_Dispatch_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dispatch)
		{
			// Follows the same pattern as n_ShouldDrop: resolve Java's this to its managed
			// implementation without taking ownership, then forward the call.
			global::Com.Torvarel.Core.Validation.IDispatchValidator __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Validation.IDispatchValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Torvarel.Dispatcher.IDispatch? dispatch = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatch> (native_dispatch, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldQueue (dispatch);
		}
#pragma warning restore 0169

		IntPtr id_shouldQueue_Lcom_torvarel_dispatcher_Dispatch_;
		public unsafe bool ShouldQueue (global::Com.Torvarel.Dispatcher.IDispatch dispatch)
		{
			if (id_shouldQueue_Lcom_torvarel_dispatcher_Dispatch_ == IntPtr.Zero)
				id_shouldQueue_Lcom_torvarel_dispatcher_Dispatch_ = JNIEnv.GetMethodID (class_ref, "shouldQueue", "(Lcom/torvarel/dispatcher/Dispatch;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (dispatch == null ? IntPtr.Zero : ((global::Java.Lang.Object) dispatch).Handle);
			var __ret = JNIEnv.CallBooleanMethod (Handle, id_shouldQueue_Lcom_torvarel_dispatcher_Dispatch_, __args);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Enabled and Name are not declared in the interface body above. These handlers let Java
		/// reach the managed implementation of those members.
		/// </summary>
		static Delegate GetGetEnabledHandler ()
		{
			if (cb_getEnabled == null)
				cb_getEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetEnabled);
			return cb_getEnabled;
		}

		static bool n_GetEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Validation.IDispatchValidator __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Validation.IDispatchValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Enabled;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetSetEnabled_ZHandler ()
		{
			if (cb_setEnabled_Z == null)
				cb_setEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEnabled_Z);
			return cb_setEnabled_Z;
		}

		static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Torvarel.Core.Validation.IDispatchValidator __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Validation.IDispatchValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// When Java calls the setter, the JNI boolean arrives already converted and is
			// assigned directly to the managed property.
			__this.Enabled = value;
		}
#pragma warning restore 0169

		static Delegate? cb_getEnabled;
		static Delegate? cb_setEnabled_Z;
		IntPtr id_getEnabled;
		IntPtr id_setEnabled_Z;
		public unsafe bool Enabled {
			get {
				if (id_getEnabled == IntPtr.Zero)
					id_getEnabled = JNIEnv.GetMethodID (class_ref, "getEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_getEnabled);
			}

			set {
				if (id_setEnabled_Z == IntPtr.Zero)
					id_setEnabled_Z = JNIEnv.GetMethodID (class_ref, "setEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setEnabled_Z, __args);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Validation.IDispatchValidator __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Validation.IDispatchValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a new Java string local reference, which becomes the value handed
			// back to Java.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		static Delegate? cb_getName;
		IntPtr id_getName;
		public string Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// The null-forgiving operator only silences the compiler. If Java returns a null
				// name, this still returns null.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Bound to the interface's Java name but keyed to the invoker type. java_class_ref reads
		/// the interface class from this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/validation/DispatchValidator", typeof (IDispatchValidatorInvoker));

	}

}
