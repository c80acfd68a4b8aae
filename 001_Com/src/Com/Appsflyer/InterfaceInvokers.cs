/*
 * Lets managed code call Java objects that implement three AppsFlyer listener types through JNI,
 * and carries Java callbacks back into managed code. Each Invoker is built from a Java handle.
 * Validate checks that handle against the interface's class from the shared _members table before
 * the base constructor takes it. The constructor then caches a global reference to the object's
 * own runtime class, and each managed call lazily resolves a method ID against it and invokes
 * CallVoidMethod. In the other direction, each static Get...Handler lazily wraps an n_ method that
 * finds the managed peer, converts the JNI arguments and calls the interface method.
 * IAppsFlyerConversionListenerImplementor turns those calls into EventHandler invocations whose
 * payloads travel in the EventArgs classes.
 */
using System;
using System.Collections.Generic;
using Java.Interop;
using Java.Lang;
using Android.Runtime;
using System.Diagnostics.CodeAnalysis;
using Com.Appsflyer;

namespace Com.Appsflyer
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='IAFInAppEventType']"
    [Register ("com/appsflyer/AFInAppEventType", DoNotGenerateAcw=true)]
    internal class IAFInAppEventTypeInvoker : Java.Lang.Object, IAFInAppEventType {
	/// <summary>
	/// Static peer-member table shared by every instance of this invoker. It supplies the declared
	/// Java type for Validate and the managed peer type returned by ThresholdType.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/AFInAppEventType", typeof (IAFInAppEventTypeInvoker));

        /// <summary>
        /// This is the Java class of the declared type, not of the wrapped object. Validate must
        /// use it because it runs before any instance field such as class_ref exists.
        /// </summary>
        static IntPtr java_class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // Returns the per-instance runtime class, which becomes IntPtr.Zero after Dispose.
            get { return class_ref; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference to the wrapped object's concrete Java class, owned by this instance.
        /// The constructor creates it, Dispose releases it, and method-ID lookups resolve against
        /// it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Hands the handle and its ownership mode to the runtime lookup, which resolves it to an
        /// IAFInAppEventType peer.
        /// </summary>
        public static IAFInAppEventType? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IAFInAppEventType> (handle, transfer);
        }

        /// <summary>
        /// Runs as the base-constructor argument, so a handle of the wrong Java type throws
        /// InvalidCastException before the base class receives the handle. The message names the
        /// handle's actual Java class and the expected one.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.AFInAppEventType"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The zero check, plus resetting to zero afterwards, means a second Dispose does not
            // delete the same global reference twice. class_ref is released before base.Dispose
            // handles the object itself.
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IAFInAppEventTypeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only in the current native
            // frame. It is promoted to a global reference so later calls can use it, and the local
            // reference is deleted at once so none are left behind.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerConversionListener']"
    [Register ("com/appsflyer/AppsFlyerConversionListener", DoNotGenerateAcw=true)]
    internal class IAppsFlyerConversionListenerInvoker : Java.Lang.Object, IAppsFlyerConversionListener {
	/// <summary>
	/// Same peer-member arrangement as the invoker above, keyed to the
	/// com/appsflyer/AppsFlyerConversionListener Java type.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/AppsFlyerConversionListener", typeof (IAppsFlyerConversionListenerInvoker));

        static IntPtr java_class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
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

        IntPtr class_ref;

        public static IAppsFlyerConversionListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (handle, transfer);
        }

        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.AppsFlyerConversionListener"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IAppsFlyerConversionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Lazily created native-callable delegate, shared across instances. The null check in the
        /// getter means the wrapper is built once and then reused.
        /// </summary>
        static Delegate? cb_onAppOpenAttribution_Ljava_util_Map_;
        /// <summary>
        /// Creates the delegate through JNINativeWrapper.CreateDelegate and casts it to the (env,
        /// this, object) → void signature that matches the Java method with one reference argument.
        /// </summary>
        static Delegate GetOnAppOpenAttribution_Ljava_util_Map_Handler ()
        {
            if (cb_onAppOpenAttribution_Ljava_util_Map_ == null)
                cb_onAppOpenAttribution_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAppOpenAttribution_Ljava_util_Map_);
            return cb_onAppOpenAttribution_Ljava_util_Map_;
        }

        /// <summary>
        /// Entry point when Java calls onAppOpenAttribution. It finds the managed peer for
        /// native__this, wraps the Java Map as a string-to-string dictionary and forwards it.
        /// DoNotTransfer leaves both references owned by the Java caller.
        /// </summary>
        static void n_OnAppOpenAttribution_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnAppOpenAttribution (p0);
        }

        /// <summary>
        /// Method ID cache, resolved against class_ref on first use; IntPtr.Zero means not yet
        /// looked up.
        /// </summary>
        IntPtr id_onAppOpenAttribution_Ljava_util_Map_;
        public unsafe void OnAppOpenAttribution (global::System.Collections.Generic.IDictionary<string, string> p0)
        {
            if (id_onAppOpenAttribution_Ljava_util_Map_ == IntPtr.Zero)
                id_onAppOpenAttribution_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onAppOpenAttribution", "(Ljava/util/Map;)V");
            // Converts the managed dictionary to a Java Map local reference, which is deleted once
            // the call returns.
            var native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
            // One JValue slot on the stack matches the single (Ljava/util/Map;)V parameter.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onAppOpenAttribution_Ljava_util_Map_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        static Delegate? cb_onAttributionFailure_Ljava_lang_String_;
        static Delegate GetOnAttributionFailure_Ljava_lang_String_Handler ()
        {
            if (cb_onAttributionFailure_Ljava_lang_String_ == null)
                cb_onAttributionFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAttributionFailure_Ljava_lang_String_);
            return cb_onAttributionFailure_Ljava_lang_String_;
        }

        static void n_OnAttributionFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnAttributionFailure (p0);
        }

        /// <summary>
        /// Same lazy method-ID pattern. Here the argument is a Java string created by NewString and
        /// freed after CallVoidMethod.
        /// </summary>
        IntPtr id_onAttributionFailure_Ljava_lang_String_;
        public unsafe void OnAttributionFailure (string p0)
        {
            if (id_onAttributionFailure_Ljava_lang_String_ == IntPtr.Zero)
                id_onAttributionFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onAttributionFailure", "(Ljava/lang/String;)V");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onAttributionFailure_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        static Delegate? cb_onConversionDataFail_Ljava_lang_String_;
        static Delegate GetOnConversionDataFail_Ljava_lang_String_Handler ()
        {
            if (cb_onConversionDataFail_Ljava_lang_String_ == null)
                cb_onConversionDataFail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnConversionDataFail_Ljava_lang_String_);
            return cb_onConversionDataFail_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed entry for onConversionDataFail: the Java string is read into a managed
        /// string, and the caller keeps ownership of it.
        /// </summary>
        static void n_OnConversionDataFail_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnConversionDataFail (p0);
        }

        IntPtr id_onConversionDataFail_Ljava_lang_String_;
        public unsafe void OnConversionDataFail (string p0)
        {
            if (id_onConversionDataFail_Ljava_lang_String_ == IntPtr.Zero)
                id_onConversionDataFail_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onConversionDataFail", "(Ljava/lang/String;)V");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onConversionDataFail_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        static Delegate? cb_onConversionDataSuccess_Ljava_util_Map_;
        static Delegate GetOnConversionDataSuccess_Ljava_util_Map_Handler ()
        {
            if (cb_onConversionDataSuccess_Ljava_util_Map_ == null)
                cb_onConversionDataSuccess_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnConversionDataSuccess_Ljava_util_Map_);
            return cb_onConversionDataSuccess_Ljava_util_Map_;
        }

        /// <summary>
        /// The map's values arrive as Java.Lang.Object? rather than strings, so receivers must
        /// convert each value themselves.
        /// </summary>
        static void n_OnConversionDataSuccess_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Android.Runtime.JavaDictionary<string, Java.Lang.Object?>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnConversionDataSuccess (p0);
        }

        IntPtr id_onConversionDataSuccess_Ljava_util_Map_;
        /// <summary>
        /// Unlike OnAppOpenAttribution, this accepts a nullable dictionary and passes it straight
        /// to ToLocalJniHandle.
        /// </summary>
        public unsafe void OnConversionDataSuccess (global::System.Collections.Generic.IDictionary<string, Java.Lang.Object?>? p0)
        {
            if (id_onConversionDataSuccess_Ljava_util_Map_ == IntPtr.Zero)
                id_onConversionDataSuccess_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onConversionDataSuccess", "(Ljava/util/Map;)V");
            var native_p0 = global::Android.Runtime.JavaDictionary<string, Java.Lang.Object?>.ToLocalJniHandle (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onConversionDataSuccess_Ljava_util_Map_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }
    }

    /// <summary>
    /// Payload for OnAppOpenAttributionHandler. P0 returns the same dictionary reference given to
    /// the constructor.
    /// </summary>
    public class AppOpenAttributionEventArgs : global::System.EventArgs
    {

        global::System.Collections.Generic.IDictionary<string, string> p0;

        public AppOpenAttributionEventArgs (global::System.Collections.Generic.IDictionary<string, string> p0)
        {
            this.p0 = p0;
        }

        public global::System.Collections.Generic.IDictionary<string, string> P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Payload for OnAttributionFailureHandler, holding the string passed to OnAttributionFailure.
    /// </summary>
    public class AttributionFailureEventArgs : global::System.EventArgs
    {

        string p0;

        public AttributionFailureEventArgs (string p0)
        {
            this.p0 = p0;
        }

        public string P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Payload for OnConversionDataFailHandler, holding the string passed to OnConversionDataFail.
    /// </summary>
    public class ConversionDataFailEventArgs : global::System.EventArgs
    {

        string p0;

        public ConversionDataFailEventArgs (string p0)
        {
            this.p0 = p0;
        }

        public string P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Payload for OnConversionDataSuccessHandler. P0 may be null because the listener method
    /// accepts a null map.
    /// </summary>
    public class ConversionDataSuccessEventArgs : global::System.EventArgs
    {

        global::System.Collections.Generic.IDictionary<string, Java.Lang.Object?>? p0;

        public ConversionDataSuccessEventArgs (global::System.Collections.Generic.IDictionary<string, Java.Lang.Object?>? p0)
        {
            this.p0 = p0;
        }

        public global::System.Collections.Generic.IDictionary<string, Java.Lang.Object?>? P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// A managed listener backed by a Java object of the registered mono/... class. Java calls on
    /// that object reach the four methods below, and each one raises the matching handler field.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/appsflyer/AppsFlyerConversionListenerImplementor")]
    internal sealed class IAppsFlyerConversionListenerImplementor : global::Java.Lang.Object, global::Com.Appsflyer.IAppsFlyerConversionListener
    {

        object sender;

        /// <summary>
        /// Creation happens in two steps. StartCreateInstance yields a local reference whose
        /// ownership passes to the base class (TransferLocalRef), and FinishCreateInstance then
        /// completes the object on Handle with the same ()V signature.
        /// </summary>
        public IAppsFlyerConversionListenerImplementor (object sender) :
            base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/appsflyer/AppsFlyerConversionListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");

            // Passed as the sender argument to every handler, so subscribers see this object
            // rather than the implementor.
            this.sender = sender;
        }

        /// <summary>
        /// A public delegate field rather than an event, so code with access can read, combine or
        /// overwrite it directly.
        /// </summary>
        public global::System.EventHandler<global::Com.Appsflyer.AppOpenAttributionEventArgs> OnAppOpenAttributionHandler;
        public void OnAppOpenAttribution (global::System.Collections.Generic.IDictionary<string, string> p0)
        {
            // Copying the field to a local means that if another thread removes the last handler
            // between the null check and the call, the invocation still uses a non-null delegate.
            global::System.EventHandler<global::Com.Appsflyer.AppOpenAttributionEventArgs> handler = OnAppOpenAttributionHandler;
            if (handler != null)
                handler (this.sender, new global::Com.Appsflyer.AppOpenAttributionEventArgs (p0));
        }

        public global::System.EventHandler<global::Com.Appsflyer.AttributionFailureEventArgs> OnAttributionFailureHandler;
        public void OnAttributionFailure (string p0)
        {
            global::System.EventHandler<global::Com.Appsflyer.AttributionFailureEventArgs> handler = OnAttributionFailureHandler;
            if (handler != null)
                handler (this.sender, new global::Com.Appsflyer.AttributionFailureEventArgs (p0));
        }

        public global::System.EventHandler<global::Com.Appsflyer.ConversionDataFailEventArgs> OnConversionDataFailHandler;
        public void OnConversionDataFail (string p0)
        {
            global::System.EventHandler<global::Com.Appsflyer.ConversionDataFailEventArgs> handler = OnConversionDataFailHandler;
            if (handler != null)
                handler (this.sender, new global::Com.Appsflyer.ConversionDataFailEventArgs (p0));
        }

        public global::System.EventHandler<global::Com.Appsflyer.ConversionDataSuccessEventArgs> OnConversionDataSuccessHandler;
        public void OnConversionDataSuccess (global::System.Collections.Generic.IDictionary<string, Java.Lang.Object?>? p0)
        {
            global::System.EventHandler<global::Com.Appsflyer.ConversionDataSuccessEventArgs> handler = OnConversionDataSuccessHandler;
            if (handler != null)
                handler (this.sender, new global::Com.Appsflyer.ConversionDataSuccessEventArgs (p0));
        }

        /// <summary>
        /// Returns true only when all four handler fields are null. For example, after the single
        /// OnConversionDataFailHandler is removed and the other three were never set, the result is
        /// true, which tells the caller that no subscriber remains.
        /// </summary>
        internal static bool __IsEmpty (IAppsFlyerConversionListenerImplementor value)
        {
            return value.OnAppOpenAttributionHandler == null && value.OnAttributionFailureHandler == null && value.OnConversionDataFailHandler == null && value.OnConversionDataSuccessHandler == null;
	}
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerInAppPurchaseValidatorListener']"
    [Register ("com/appsflyer/AppsFlyerInAppPurchaseValidatorListener", DoNotGenerateAcw=true)]
    internal class IAppsFlyerInAppPurchaseValidatorListenerInvoker : Java.Lang.Object, IAppsFlyerInAppPurchaseValidatorListener {
	/// <summary>
	/// Peer-member table for the com/appsflyer/AppsFlyerInAppPurchaseValidatorListener Java type,
	/// used in the same way as in the invokers above.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/AppsFlyerInAppPurchaseValidatorListener", typeof (IAppsFlyerInAppPurchaseValidatorListenerInvoker));

        static IntPtr java_class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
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

        IntPtr class_ref;

        public static IAppsFlyerInAppPurchaseValidatorListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IAppsFlyerInAppPurchaseValidatorListener> (handle, transfer);
        }

        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.AppsFlyerInAppPurchaseValidatorListener"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IAppsFlyerInAppPurchaseValidatorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate? cb_onValidateInApp;
        static Delegate GetOnValidateInAppHandler ()
        {
            if (cb_onValidateInApp == null)
                cb_onValidateInApp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnValidateInApp);
            return cb_onValidateInApp;
        }

        /// <summary>
        /// Java-to-managed entry for the no-argument callback: it only resolves the peer and calls
        /// OnValidateInApp.
        /// </summary>
        static void n_OnValidateInApp (IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<IAppsFlyerInAppPurchaseValidatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnValidateInApp ();
        }

        IntPtr id_onValidateInApp;
        public unsafe void OnValidateInApp ()
        {
            if (id_onValidateInApp == IntPtr.Zero)
                id_onValidateInApp = JNIEnv.GetMethodID (class_ref, "onValidateInApp", "()V");
            // With no arguments, no JValue array is built and there is no local reference to free
            // afterwards.
            JNIEnv.CallVoidMethod (Handle, id_onValidateInApp);
        }

        static Delegate? cb_onValidateInAppFailure_Ljava_lang_String_;
        static Delegate GetOnValidateInAppFailure_Ljava_lang_String_Handler ()
        {
            if (cb_onValidateInAppFailure_Ljava_lang_String_ == null)
                cb_onValidateInAppFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnValidateInAppFailure_Ljava_lang_String_);
            return cb_onValidateInAppFailure_Ljava_lang_String_;
        }

        static void n_OnValidateInAppFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<IAppsFlyerInAppPurchaseValidatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnValidateInAppFailure (p0);
        }

        IntPtr id_onValidateInAppFailure_Ljava_lang_String_;
        /// <summary>
        /// Same lazy method-ID and temporary Java-string pattern as OnAttributionFailure, targeting
        /// onValidateInAppFailure.
        /// </summary>
        public unsafe void OnValidateInAppFailure (string p0)
        {
            if (id_onValidateInAppFailure_Ljava_lang_String_ == IntPtr.Zero)
                id_onValidateInAppFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onValidateInAppFailure", "(Ljava/lang/String;)V");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onValidateInAppFailure_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }
    }

    /// <summary>
    /// Holds the failure string from OnValidateInAppFailure. P0 returns the value given to the
    /// constructor without changing it.
    /// </summary>
    public class ValidateInAppFailureEventArgs : global::System.EventArgs
    {

        string p0;

        public ValidateInAppFailureEventArgs (string p0)
        {
            this.p0 = p0;
        }

        public string P0 {
            get { return p0; }
        }
    }


}
