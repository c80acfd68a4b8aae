/*
 * Lets .NET code call a Java object implementing com/torvarel/core/Logging, and lets Java call a
 * .NET ILogging through the static n_ callbacks. Dev, Prod and Qa follow one pattern. On first use
 * each caches a method ID resolved against class_ref, then it turns tag and msg into two Java
 * string local references, calls the void Java method and deletes both references. The inbound
 * path reverses this: each n_ method borrows the Java strings, converts them to .NET strings and
 * calls the managed method of the same name. class_ref is acquired in the constructor and released
 * in Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core;

/// <summary>
/// Wraps a Java object implementing com/torvarel/core/Logging. Dev, Qa and Prod each forward a tag
/// and a message to the Java method of the same lower-case name. The JNI plumbing is the same as in
/// ILoaderInvoker.
/// </summary>
[global::Android.Runtime.Register ("com/torvarel/core/Logging", DoNotGenerateAcw=true)]
internal class ILoggingInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.ILogging {
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Logging", typeof (ILoggingInvoker));

	/// <summary>
	/// The Logging interface class from the shared peer members; only Validate uses it, and method
	/// IDs come from class_ref instead.
	/// </summary>
	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Global reference to the wrapped object's runtime class. It has to survive past the
	/// constructor's native frame, and it is zero after Dispose.
	/// </summary>
	IntPtr class_ref;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		// Gives the base class the concrete class of the wrapped object instead of the interface;
		// zero once disposed.
		get { return class_ref; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	public static global::Com.Torvarel.Core.ILogging? GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ILogging>(handle, transfer);
	}

	/// <summary>
	/// Evaluated before the base constructor runs, so a handle that is not a Logging throws
	/// InvalidCastException naming both classes, and no peer is created.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.Logging"));
		return handle;
	}

	public ILoggingInvoker(IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// The local class reference from GetObjectClass would expire when this native frame ends,
		// so a global copy is kept and the local one is freed straight away.
		var lref = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (lref);
		JNIEnv.DeleteLocalRef (lref);
	}

	protected override void Dispose (bool disposing)
	{
		// Resetting to zero after the delete keeps a repeated Dispose from deleting the same
		// global reference twice; base.Dispose then releases the object handle.
		if (class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (class_ref);
		class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}
	static Delegate? cb_dev_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Creates the delegate for n_Dev once and reuses it afterwards; its delegate type matches
	/// n_Dev's signature of env, this and two object handles with no return value.
	/// </summary>
	static Delegate GetDev_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_dev_Ljava_lang_String_Ljava_lang_String_ == null)
			cb_dev_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Dev_Ljava_lang_String_Ljava_lang_String_);
		return cb_dev_Ljava_lang_String_Ljava_lang_String_;
	}

	/// <summary>
	/// Both strings are borrowed from Java (DoNotTransfer), so nothing is freed here, and nothing
	/// is returned because the Java method is void.
	/// </summary>
	static void n_Dev_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_msg)
	{
#pragma warning restore 0169
		var __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ILogging> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer)!;
		var msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer)!;
		__this.Dev (tag, msg);
	}

	IntPtr id_dev_Ljava_lang_String_Ljava_lang_String_;
	/// <summary>
	/// Both Java strings are created before the stackalloc array so that their handles can be
	/// stored in it. They are deleted after the call, since Java needs them only while dev runs.
	/// For example, Dev("Net", "ok") creates two local references, passes them and deletes both.
	/// </summary>
	public unsafe void Dev (string? tag, string? msg)
	{
		if (id_dev_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
			id_dev_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "dev", "(Ljava/lang/String;Ljava/lang/String;)V");
		IntPtr native_tag = JNIEnv.NewString (tag);
		IntPtr native_msg = JNIEnv.NewString (msg);
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (native_tag);
		__args [1] = new JValue (native_msg);
		JNIEnv.CallVoidMethod (Handle, id_dev_Ljava_lang_String_Ljava_lang_String_, __args);
		JNIEnv.DeleteLocalRef (native_tag);
		JNIEnv.DeleteLocalRef (native_msg);
	}

	static Delegate? cb_prod_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetProd_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_prod_Ljava_lang_String_Ljava_lang_String_ == null)
			cb_prod_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Prod_Ljava_lang_String_Ljava_lang_String_);
		return cb_prod_Ljava_lang_String_Ljava_lang_String_;
	}

	/// <summary>
	/// Same inbound steps as n_Dev, ending in the managed Prod.
	/// </summary>
	static void n_Prod_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_msg)
	{
#pragma warning restore 0169
		var __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ILogging> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer)!;
		var msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer)!;
		__this.Prod (tag, msg);
	}

	IntPtr id_prod_Ljava_lang_String_Ljava_lang_String_;
	/// <summary>
	/// Same steps as Dev against the Java method prod. Each method keeps its own cached ID field,
	/// so the first Prod call does its own lookup even if Dev has already run.
	/// </summary>
	public unsafe void Prod (string? tag, string? msg)
	{
		if (id_prod_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
			id_prod_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "prod", "(Ljava/lang/String;Ljava/lang/String;)V");
		IntPtr native_tag = JNIEnv.NewString (tag);
		IntPtr native_msg = JNIEnv.NewString (msg);
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (native_tag);
		__args [1] = new JValue (native_msg);
		JNIEnv.CallVoidMethod (Handle, id_prod_Ljava_lang_String_Ljava_lang_String_, __args);
		JNIEnv.DeleteLocalRef (native_tag);
		JNIEnv.DeleteLocalRef (native_msg);
	}

	static Delegate? cb_qa_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetQa_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_qa_Ljava_lang_String_Ljava_lang_String_ == null)
			cb_qa_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Qa_Ljava_lang_String_Ljava_lang_String_);
		return cb_qa_Ljava_lang_String_Ljava_lang_String_;
	}

	/// <summary>
	/// Same inbound steps as n_Dev, ending in the managed Qa.
	/// </summary>
	static void n_Qa_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_msg)
	{
#pragma warning restore 0169
		var __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ILogging> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer)!;
		var msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer)!;
		__this.Qa (tag, msg);
	}

	IntPtr id_qa_Ljava_lang_String_Ljava_lang_String_;
	/// <summary>
	/// Same steps as Dev against the Java method qa, with its own cached method ID.
	/// </summary>
	public unsafe void Qa (string? tag, string? msg)
	{
		if (id_qa_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
			id_qa_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "qa", "(Ljava/lang/String;Ljava/lang/String;)V");
		IntPtr native_tag = JNIEnv.NewString (tag);
		IntPtr native_msg = JNIEnv.NewString (msg);
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (native_tag);
		__args [1] = new JValue (native_msg);
		JNIEnv.CallVoidMethod (Handle, id_qa_Ljava_lang_String_Ljava_lang_String_, __args);
		JNIEnv.DeleteLocalRef (native_tag);
		JNIEnv.DeleteLocalRef (native_msg);
	}

}
