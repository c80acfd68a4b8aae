/*
 * Lets .NET code call a Java com/torvarel/core/ModuleFactory, and lets Java call a .NET
 * IModuleFactory through n_Create_Lcom_torvarel_core_TorvarelContext_. Its one method, create,
 * takes a TorvarelContext and returns a Module. On the outbound path, Create caches the method ID
 * against class_ref and wraps the returned Java object as an IModule. On the inbound path, the n_
 * method wraps the Java context and hands the managed result back as a local JNI handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core;

/// <summary>
/// Wraps a Java object implementing com/torvarel/core/ModuleFactory, whose create method builds a
/// Module from a TorvarelContext.
/// </summary>
[global::Android.Runtime.Register ("com/torvarel/core/ModuleFactory", DoNotGenerateAcw=true)]
internal class IModuleFactoryInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.IModuleFactory {
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/ModuleFactory", typeof (IModuleFactoryInvoker));

	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Global reference to the wrapped object's runtime class, set by the constructor and zeroed by
	/// Dispose; the create method ID is resolved against it.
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

	public static global::Com.Torvarel.Core.IModuleFactory? GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModuleFactory>(handle, transfer);
	}

	/// <summary>
	/// Called before the base constructor, so a handle that is not a ModuleFactory throws
	/// InvalidCastException naming both classes before a peer exists.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.ModuleFactory"));
		return handle;
	}

	public IModuleFactoryInvoker(IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// The local class reference is promoted to a global one, which outlives this frame, and
		// then freed.
		var lref = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (lref);
		JNIEnv.DeleteLocalRef (lref);
	}

	protected override void Dispose (bool disposing)
	{
		// The global reference is deleted only while it is non-zero and is then cleared, so a
		// second Dispose does nothing to it.
		if (class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (class_ref);
		class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}
	static Delegate? cb_create_Lcom_torvarel_core_TorvarelContext_;
#pragma warning disable 0169
	static Delegate GetCreate_Lcom_torvarel_core_TorvarelContext_Handler ()
	{
		if (cb_create_Lcom_torvarel_core_TorvarelContext_ == null)
			cb_create_Lcom_torvarel_core_TorvarelContext_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Create_Lcom_torvarel_core_TorvarelContext_);
		return cb_create_Lcom_torvarel_core_TorvarelContext_;
	}

	/// <summary>
	/// The context is wrapped without taking over Java's reference; ToLocalJniHandle gives Java a
	/// local reference to the Java object behind the managed module.
	/// </summary>
	static IntPtr n_Create_Lcom_torvarel_core_TorvarelContext_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
	{
#pragma warning restore 0169
		var __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModuleFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var context = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.TorvarelContext> (native_context, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Create (context));
		return __ret;
	}

	IntPtr id_create_Lcom_torvarel_core_TorvarelContext_;
	/// <summary>
	/// The context goes in by its existing handle, so no reference is created or deleted here. The
	/// result's local reference is transferred to the IModule that GetObject returns.
	/// </summary>
	public unsafe global::Com.Torvarel.Core.IModule? Create (global::Com.Torvarel.Core.TorvarelContext? context)
	{
		if (id_create_Lcom_torvarel_core_TorvarelContext_ == IntPtr.Zero)
			id_create_Lcom_torvarel_core_TorvarelContext_ = JNIEnv.GetMethodID (class_ref, "create", "(Lcom/torvarel/core/TorvarelContext;)Lcom/torvarel/core/Module;");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (context);
		return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IModule> (JNIEnv.CallObjectMethod (Handle, id_create_Lcom_torvarel_core_TorvarelContext_, __args), JniHandleOwnership.TransferLocalRef);
	}

}
