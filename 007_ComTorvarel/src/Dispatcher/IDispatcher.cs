/*
 * Wraps a Java object that implements the dispatcher interface so managed code can call it through
 * JNI. It also provides static callbacks that let Java call into a managed implementation.
 * Construction checks the handle's class, then keeps a global reference to the object's runtime
 * class. Each outgoing call resolves its method ID against that class on first use and caches it
 * in an instance field. Incoming calls go the other way: a handler getter builds one shared
 * delegate per method, which finds the managed peer behind the Java `this` and forwards the call
 * to its member.
 */
using System;
using Android.Runtime;

namespace Com.Torvarel.Dispatcher
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.dispatcher']/interface[@name='Dispatcher']"
	[global::Android.Runtime.Register ("com/tealium/dispatcher/Dispatcher", DoNotGenerateAcw=true)]
	internal class IDispatcherInvoker : global::Java.Lang.Object, IDispatcher {
		/// <summary>
		/// The peer-member table is keyed by the Java interface name and backs java_class_ref,
		/// JniPeerMembers and ThresholdType.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tealium/dispatcher/Dispatcher", typeof (IDispatcherInvoker));

		/// <summary>
		/// Resolves the interface class reference, which Validate uses for its instance check.
		/// </summary>
		static IntPtr java_class_ref {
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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, created in the constructor and
		/// freed in Dispose; every method-ID lookup below runs against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the existing managed peer for handle or creates one; transfer decides whether
		/// the passed reference is taken over.
		/// </summary>
		public static global::Com.Torvarel.Dispatcher.IDispatcher? GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcher> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so a handle whose object does not implement
		/// the interface throws InvalidCastException naming its actual Java class before any peer
		/// is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.tealium.dispatcher.Dispatcher"));
			return handle;
		}

		public IDispatcherInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that does not outlive the current JNI frame,
			// so it is promoted to a global reference and the local one is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and reset mean repeated Dispose calls free the global reference only
			// once.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Static, so the delegate is built on the first request and then shared by every instance.
		/// </summary>
		static Delegate? cb_getEnabled;
#pragma warning disable 0169
		static Delegate GetGetEnabledHandler ()
		{
			if (cb_getEnabled is null)
				cb_getEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetEnabled);
			return cb_getEnabled;
		}

		/// <summary>
		/// Java-to-managed entry for getEnabled: it resolves the managed object behind native__this
		/// without taking ownership of the caller's reference and returns its Enabled value.
		/// </summary>
		static bool n_GetEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.IModule __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Enabled;
		}
#pragma warning restore 0169

	static Delegate? cb_setEnabled_Z;
#pragma warning disable 0169
	static Delegate GetSetEnabled_ZHandler ()
	{
			if (cb_setEnabled_Z is null)
				cb_setEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEnabled_Z);
			return cb_setEnabled_Z;
		}

	/// <summary>
	/// Setter counterpart: passes the JNI boolean to the managed object's Enabled setter.
	/// </summary>
	static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
			global::Com.Torvarel.Core.IModule __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Enabled = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs are per instance and stay zero until first use; each accessor fills its own,
		/// so the lookup runs once per wrapper.
		/// </summary>
		IntPtr id_getEnabled;
		IntPtr id_setEnabled_Z;
		public unsafe bool Enabled
		{
			get {
				if (id_getEnabled == IntPtr.Zero)
					id_getEnabled = JNIEnv.GetMethodID (class_ref, "getEnabled", "()Z");
				bool __ret = JNIEnv.CallBooleanMethod (Handle, id_getEnabled);
				return __ret;
			}
			set {
				if (id_setEnabled_Z == IntPtr.Zero)
					id_setEnabled_Z = JNIEnv.GetMethodID (class_ref, "setEnabled", "(Z)V");
				// A single stack-allocated JValue holds the boolean argument for the duration of
				// the call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setEnabled_Z, __args);
			}
		}

		static Delegate? cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName is null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.IModule __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string returned to the caller is a new local reference.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		IntPtr id_getName;
		public unsafe string Name
		{
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString free the returned local string reference after
				// copying it into a managed string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_onBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetOnBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_onBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_ is null)
				cb_onBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_OnBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_);
			return cb_onBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Java passes the list and the Kotlin continuation without giving up its references
		/// (DoNotTransfer). The list is wrapped as an IList of dispatches and the continuation as
		/// its managed peer, then OnBatchDispatchSend is called, and its result goes back to Java
		/// as a new local handle.
		/// </summary>
		static IntPtr n_OnBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dispatches, IntPtr native_p1)
		{
			global::Com.Torvarel.Core.Messaging.IBatchDispatchSendListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<global::Com.Torvarel.Dispatcher.IDispatch>? dispatches = global::Android.Runtime.JavaList<global::Com.Torvarel.Dispatcher.IDispatch>.FromJniHandle (native_dispatches, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p1 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OnBatchDispatchSend (dispatches, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_onBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Follows the Kotlin suspend-function shape: the continuation is the trailing argument and
		/// the Java result comes back as a plain Object.
		/// </summary>
		public unsafe global::Java.Lang.Object? OnBatchDispatchSend (global::System.Collections.Generic.IList<global::Com.Torvarel.Dispatcher.IDispatch>? dispatches, global::Kotlin.Coroutines.IContinuation? p1)
		{
			if (id_onBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_onBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "onBatchDispatchSend", "(Ljava/util/List;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			// The managed list becomes a Java list local reference, which is deleted after the
			// call because Java only borrowed it as an argument.
			IntPtr native_dispatches = global::Android.Runtime.JavaList<global::Com.Torvarel.Dispatcher.IDispatch>.ToLocalJniHandle (dispatches);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_dispatches);
			// A null continuation is passed as a zero handle, which Java sees as null.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// TransferLocalRef gives the returned local reference to the new or existing managed
			// peer, so it is not deleted here.
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_onBatchDispatchSend_Ljava_util_List_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_dispatches);
			return __ret;
		}

		static Delegate? cb_onDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetOnDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_onDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_ is null)
				cb_onDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_OnDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_);
			return cb_onDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Same flow as the batch callback, but for a single dispatch object instead of a list.
		/// </summary>
		static IntPtr n_OnDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dispatch, IntPtr native_p1)
		{
			global::Com.Torvarel.Core.Messaging.IDispatchSendListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Torvarel.Dispatcher.IDispatch? dispatch = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatch> (native_dispatch, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p1 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OnDispatchSend (dispatch, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_onDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_;
		public unsafe global::Java.Lang.Object? OnDispatchSend (global::Com.Torvarel.Dispatcher.IDispatch? dispatch, global::Kotlin.Coroutines.IContinuation? p1)
		{
			if (id_onDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_onDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "onDispatchSend", "(Lcom/tealium/dispatcher/Dispatch;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [2];
			// Both arguments are existing managed peers, so their handles are passed as they are
			// and nothing needs deleting afterwards, unlike the list in OnBatchDispatchSend.
			__args [0] = new JValue (dispatch == null ? IntPtr.Zero : ((global::Java.Lang.Object) dispatch).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_onDispatchSend_Lcom_tealium_dispatcher_Dispatch_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}
}
