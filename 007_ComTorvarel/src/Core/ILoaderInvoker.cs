/*
 * Lets .NET code call a Java object that implements com/torvarel/core/Loader, and lets Java call
 * into a .NET ILoader. Outbound calls (LoadFromAsset, LoadFromFile, LoadFromUrl) look up a method
 * ID on the wrapped object's own class on first use, put the argument into a JValue array and
 * convert the Java result back. Inbound calls arrive at the static n_ methods, reached through the
 * delegates that the Get...Handler methods create and cache. Each n_ method finds the managed peer
 * for the Java this, converts the argument, calls the .NET method and returns a JNI handle.
 * class_ref is set in the constructor and released in Dispose, and every method ID is resolved
 * against it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core;

/// <summary>
/// Wraps a Java object that implements com/torvarel/core/Loader so .NET code can call it, and routes
/// Java calls back into a .NET implementation through the n_ callbacks. DoNotGenerateAcw means no
/// Java class is generated for this type.
/// </summary>
[global::Android.Runtime.Register ("com/torvarel/core/Loader", DoNotGenerateAcw=true)]
internal class ILoaderInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.ILoader {
	/// <summary>
	/// One peer-members table is shared by every instance, so the JNI class lookup for
	/// "com/torvarel/core/Loader" happens once per type.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Loader", typeof (ILoaderInvoker));

	/// <summary>
	/// This is the interface class itself, taken from the shared peer members; Validate tests
	/// handles against it, while method lookups use the per-instance class_ref instead.
	/// </summary>
	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Global reference to the runtime class of the wrapped object, not the interface. It must
	/// outlive the constructor, so a local reference would not do. It is zero after Dispose.
	/// </summary>
	IntPtr class_ref;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		// Hands the base class the wrapped object's concrete class rather than the interface; this
		// is zero once Dispose has run.
		get { return class_ref; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Returns the managed object for a JNI handle; transfer says whether this call takes over the
	/// caller's reference or leaves it with the caller.
	/// </summary>
	public static global::Com.Torvarel.Core.ILoader? GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ILoader>(handle, transfer);
	}

	/// <summary>
	/// Runs as the argument to the base constructor, so a handle whose class does not implement
	/// Loader throws InvalidCastException before any peer is set up. The message names the handle's
	/// actual class and com.torvarel.core.Loader.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.core.Loader"));
		return handle;
	}

	public ILoaderInvoker(IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a local reference that is valid only in the current native frame,
		// so it is promoted to a global one and the local reference is freed at once.
		var lref = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (lref);
		JNIEnv.DeleteLocalRef (lref);
	}

	protected override void Dispose (bool disposing)
	{
		// The zero check and the reset make a second Dispose harmless: the global reference is
		// deleted at most once, before base.Dispose releases the object handle.
		if (class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (class_ref);
		class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}
	static Delegate? cb_loadFromAsset_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Builds the JNI-callable delegate around n_LoadFromAsset_Ljava_lang_String_ on the first
	/// request and returns the cached one on later requests.
	/// </summary>
	static Delegate GetLoadFromAsset_Ljava_lang_String_Handler ()
	{
		if (cb_loadFromAsset_Ljava_lang_String_ == null)
			cb_loadFromAsset_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_LoadFromAsset_Ljava_lang_String_);
		return cb_loadFromAsset_Ljava_lang_String_;
	}

	/// <summary>
	/// Java-to-.NET path: native__this and native_fileName are borrowed (DoNotTransfer), so Java
	/// keeps ownership of them; the managed result goes back as a new Java string.
	/// </summary>
	static IntPtr n_LoadFromAsset_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileName)
	{
#pragma warning restore 0169
		var __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ILoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var fileName = JNIEnv.GetString (native_fileName, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.NewString (__this.LoadFromAsset (fileName));
		return __ret;
	}

	IntPtr id_loadFromAsset_Ljava_lang_String_;
	/// <summary>
	/// The method ID is looked up once per instance, by name and JNI signature, against class_ref.
	/// </summary>
	public unsafe string? LoadFromAsset (string? fileName)
	{
		if (id_loadFromAsset_Ljava_lang_String_ == IntPtr.Zero)
			id_loadFromAsset_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "loadFromAsset", "(Ljava/lang/String;)Ljava/lang/String;");
		// The Java copy of fileName is a local reference owned here, so it is deleted after the
		// call. The result is read with TransferLocalRef, which frees its reference once it has
		// been converted to a .NET string.
		IntPtr native_fileName = JNIEnv.NewString (fileName);
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (native_fileName);
		var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_loadFromAsset_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
		JNIEnv.DeleteLocalRef (native_fileName);
		return __rm;
	}

	static Delegate? cb_loadFromFile_Ljava_io_File_;
#pragma warning disable 0169
	static Delegate GetLoadFromFile_Ljava_io_File_Handler ()
	{
		if (cb_loadFromFile_Ljava_io_File_ == null)
			cb_loadFromFile_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_LoadFromFile_Ljava_io_File_);
		return cb_loadFromFile_Ljava_io_File_;
	}

	/// <summary>
	/// The File argument is wrapped as a Java.IO.File without taking over Java's reference; the
	/// string result is returned as a new Java string.
	/// </summary>
	static IntPtr n_LoadFromFile_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file)
	{
#pragma warning restore 0169
		var __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ILoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var file = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.NewString (__this.LoadFromFile (file));
		return __ret;
	}

	IntPtr id_loadFromFile_Ljava_io_File_;
	/// <summary>
	/// Unlike LoadFromAsset, the argument is already a Java object, so its existing handle goes
	/// straight into the JValue and no reference is created or deleted here.
	/// </summary>
	public unsafe string? LoadFromFile (global::Java.IO.File? file)
	{
		if (id_loadFromFile_Ljava_io_File_ == IntPtr.Zero)
			id_loadFromFile_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "loadFromFile", "(Ljava/io/File;)Ljava/lang/String;");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (file);
		return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_loadFromFile_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
	}

	static Delegate? cb_loadFromUrl_Ljava_net_URL_;
#pragma warning disable 0169
	static Delegate GetLoadFromUrl_Ljava_net_URL_Handler ()
	{
		if (cb_loadFromUrl_Ljava_net_URL_ == null)
			cb_loadFromUrl_Ljava_net_URL_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_LoadFromUrl_Ljava_net_URL_);
		return cb_loadFromUrl_Ljava_net_URL_;
	}

	/// <summary>
	/// Because the result is a Java object and not a string, ToLocalJniHandle turns the managed
	/// result into a local JNI handle for Java.
	/// </summary>
	static IntPtr n_LoadFromUrl_Ljava_net_URL_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
	{
#pragma warning restore 0169
		var __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ILoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var url = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_url, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.LoadFromUrl (url));
		return __ret;
	}

	IntPtr id_loadFromUrl_Ljava_net_URL_;
	/// <summary>
	/// The returned object is wrapped as a plain Java.Lang.Object; TransferLocalRef hands the
	/// call's local reference over to that wrapper.
	/// </summary>
	public unsafe global::Java.Lang.Object? LoadFromUrl (global::Java.Net.URL? url)
	{
		if (id_loadFromUrl_Ljava_net_URL_ == IntPtr.Zero)
			id_loadFromUrl_Ljava_net_URL_ = JNIEnv.GetMethodID (class_ref, "loadFromUrl", "(Ljava/net/URL;)Ljava/lang/Object;");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (url);
		return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_loadFromUrl_Ljava_net_URL_, __args), JniHandleOwnership.TransferLocalRef);
	}

}
