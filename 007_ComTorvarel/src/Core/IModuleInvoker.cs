/*
 * Lets .NET code read and write a Java com/torvarel/core/Module through the Enabled and Name
 * properties. It also lets Java reach a .NET IModule through the n_GetEnabled, n_SetEnabled_Z and
 * n_GetName callbacks. Each accessor caches its own method ID against class_ref on first use; the
 * getters pass no arguments, while the setter passes one boolean JValue. class_ref is acquired in
 * the constructor and released in Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core;

/// <summary>
/// Wraps a Java object implementing com/torvarel/core/Module. The Enabled and Name properties map to
/// the Java getters and setter getEnabled, setEnabled and getName.
/// </summary>
[global::Android.Runtime.Register ("com/torvarel/core/Module", DoNotGenerateAcw=true)]
internal class IModuleInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.IModule {
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Module", typeof (IModuleInvoker));

	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Global reference to the wrapped object's runtime class; every accessor's method ID is looked
	/// up on it, and it is zero after Dispose.
	/// </summary>
	IntPtr class_ref;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	public static global::Com.Torvarel.Core.IModule? GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule>(handle, transfer);
	}

	/// <summary>
	/// Runs before the base constructor, so a handle that is not a Module throws
	/// InvalidCastException naming both classes before any peer is set up.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.Module"));
		return handle;
	}

	public IModuleInvoker(IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// The local class reference is valid only in this native frame, so a global copy is kept
		// and the local one is deleted.
		var lref = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (lref);
		JNIEnv.DeleteLocalRef (lref);
	}

	protected override void Dispose (bool disposing)
	{
		// Clearing class_ref after the delete stops a repeated Dispose from freeing the same
		// global reference twice.
		if (class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (class_ref);
		class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}
	static Delegate? cb_getEnabled;
#pragma warning disable 0169
	static Delegate GetGetEnabledHandler ()
	{
		if (cb_getEnabled == null)
			cb_getEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetEnabled);
		return cb_getEnabled;
	}

	/// <summary>
	/// The managed boolean goes straight back to Java; no reference is created.
	/// </summary>
	static bool n_GetEnabled (IntPtr jnienv, IntPtr native__this)
	{
#pragma warning restore 0169
		return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Enabled;
	}

	static Delegate? cb_setEnabled_Z;
#pragma warning disable 0169
	static Delegate GetSetEnabled_ZHandler ()
	{
		if (cb_setEnabled_Z == null)
			cb_setEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEnabled_Z);
		return cb_setEnabled_Z;
	}

	/// <summary>
	/// value arrives as a plain boolean, so only the lookup of the managed peer touches a JNI
	/// reference, and it borrows that reference.
	/// </summary>
	static void n_SetEnabled_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
#pragma warning restore 0169
		global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Enabled = value;
	}

	/// <summary>
	/// The getter and the setter keep separate IDs, so reading Enabled never resolves setEnabled
	/// and writing it never resolves getEnabled.
	/// </summary>
	IntPtr id_getEnabled;
	IntPtr id_setEnabled_Z;
	public unsafe bool Enabled {
		get {
			if (id_getEnabled == IntPtr.Zero)
				id_getEnabled = JNIEnv.GetMethodID (class_ref, "getEnabled", "()Z");
			// No argument array is needed, since getEnabled takes no parameters.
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

	static Delegate? cb_getName;
#pragma warning disable 0169
	static Delegate GetGetNameHandler ()
	{
		if (cb_getName == null)
			cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
		return cb_getName;
	}

	/// <summary>
	/// The managed Name is turned into a new Java string that is returned to the caller.
	/// </summary>
	static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
	{
#pragma warning restore 0169
		return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Name);
	}

	IntPtr id_getName;
	public unsafe string? Name {
		get {
			if (id_getName == IntPtr.Zero)
				id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
			// Name has no setter. The call's local reference is transferred and freed once it has
			// been converted to a .NET string.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
		}
	}

}
