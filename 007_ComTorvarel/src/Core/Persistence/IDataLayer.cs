/*
 * Exposes a Java key-value store to .NET code. Each member is bound to a Java method by name and
 * JNI signature, so calls reach Java through that mapping. Typed getters return boxed Java values
 * or arrays by key, and typed puts store a value together with an Expiry. Collect follows the
 * Kotlin suspend convention of taking a continuation and returning an object. The nested
 * DefaultImpls class reaches the Java default body of collect through a static JNI call that
 * passes the receiver explicitly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

using Android.Runtime;

using Java.Interop;
using Java.Lang;

using Kotlin.Coroutines;

using Org.Json;

namespace Com.Torvarel.Core.Persistence
{
    /// <summary>
    /// Artifact generated from corresponding Kotlin code, modified for proper SDK functionality (e.g. an IDataLayerInvoker handler).
    /// </summary>
    [Register("com/torvarel/core/persistence/DataLayer", "", "Com.Torvarel.Core.Persistence.IDataLayerInvoker")]
    public interface IDataLayer : global::Com.Torvarel.Core.ICollector, global::Com.Torvarel.Core.IModule
    {
        /// <summary>
        /// The JNI signature returns a java.util.Map, which the binding presents as a dictionary of
        /// string keys to Java objects. The third Register argument names the handler method on
        /// IDataLayerInvoker that Java uses to call into a managed implementation.
        /// </summary>
        [Register("all", "()Ljava/util/Map;", "GetAllHandler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        global::System.Collections.Generic.IDictionary<string, Java.Lang.Object> All();

        /// <summary>
        /// Takes no arguments and returns void ("()V"), so any result of clearing can only be seen
        /// through later calls such as Count or Keys.
        /// </summary>
        [Register("clear", "()V", "GetClearHandler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void Clear();

        /// <summary>
        /// Declared with new because it hides the Collect member inherited from a base interface
        /// under the same signature. The Continuation parameter and Object return are the Kotlin
        /// suspend shape: the returned object is either the result or Kotlin's suspension marker,
        /// with the final value delivered through p0.
        /// </summary>
        [Register("collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetCollect_Lkotlin_coroutines_Continuation_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        new unsafe global::Java.Lang.Object Collect(IContinuation p0);

        /// <summary>
        /// Maps to a Java method returning a primitive boolean ("Z"), so the answer is never null,
        /// unlike the boxed getters below.
        /// </summary>
        [Register("contains", "(Ljava/lang/String;)Z", "GetContains_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        bool Contains(string key);

        /// <summary>
        /// Returns a primitive Java int ("I"), surfaced as a .NET int.
        /// </summary>
        [Register("count", "()I", "GetCountHandler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        int Count();

        /// <summary>
        /// Returns an untyped Java object, so callers must cast or convert it themselves. The typed
        /// getters below can be used when the stored type is known.
        /// </summary>
        [Register("get", "(Ljava/lang/String;)Ljava/lang/Object;", "GetGet_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        global::Java.Lang.Object Get(string key);

        /// <summary>
        /// The return type is a boxed java.lang.Boolean rather than a primitive, so the Java side
        /// can return null and callers must check for it before unwrapping.
        /// </summary>
        [Register("getBoolean", "(Ljava/lang/String;)Ljava/lang/Boolean;", "GetGetBoolean_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        global::Java.Lang.Boolean GetBoolean(string key);

        /// <summary>
        /// Array elements are boxed Booleans, so an individual element may be null, as may the
        /// array itself.
        /// </summary>
        [Register("getBooleanArray", "(Ljava/lang/String;)[Ljava/lang/Boolean;", "GetGetBooleanArray_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        global::Java.Lang.Boolean[] GetBooleanArray(string key);

        /// <summary>
        /// Boxed java.lang.Double, nullable in the same way as GetBoolean.
        /// </summary>
        [Register("getDouble", "(Ljava/lang/String;)Ljava/lang/Double;", "GetGetDouble_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        global::Java.Lang.Double GetDouble(string key);

        [Register("getDoubleArray", "(Ljava/lang/String;)[Ljava/lang/Double;", "GetGetDoubleArray_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        global::Java.Lang.Double[] GetDoubleArray(string key);

        /// <summary>
        /// Returns the Expiry recorded for the key, the same type each put method accepts as its
        /// third argument.
        /// </summary>
        [Register("getExpiry", "(Ljava/lang/String;)Lcom/torvarel/core/persistence/Expiry;", "GetGetExpiry_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        global::Com.Torvarel.Core.Persistence.Expiry GetExpiry(string key);

        /// <summary>
        /// Boxed java.lang.Integer, nullable like the other scalar getters.
        /// </summary>
        [Register("getInt", "(Ljava/lang/String;)Ljava/lang/Integer;", "GetGetInt_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        global::Java.Lang.Integer GetInt(string key);

        [Register("getIntArray", "(Ljava/lang/String;)[Ljava/lang/Integer;", "GetGetIntArray_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        global::Java.Lang.Integer[] GetIntArray(string key);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='DataLayer']/method[@name='getJsonArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("getJsonArray", "(Ljava/lang/String;)Lorg/json/JSONArray;", "GetGetJsonArray_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        global::Org.Json.JSONArray GetJsonArray(string key);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='DataLayer']/method[@name='getJsonObject' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("getJsonObject", "(Ljava/lang/String;)Lorg/json/JSONObject;", "GetGetJsonObject_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        global::Org.Json.JSONObject GetJsonObject(string key);

        [Register("getLong", "(Ljava/lang/String;)Ljava/lang/Long;", "GetGetLong_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        global::Java.Lang.Long GetLong(string key);

        [Register("getLongArray", "(Ljava/lang/String;)[Ljava/lang/Long;", "GetGetLongArray_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        global::Java.Lang.Long[] GetLongArray(string key);

        /// <summary>
        /// Java strings map directly to .NET strings, so no boxing type is involved here.
        /// </summary>
        [Register("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        string GetString(string key);

        [Register("getStringArray", "(Ljava/lang/String;)[Ljava/lang/String;", "GetGetStringArray_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        string[] GetStringArray(string key);

        /// <summary>
        /// The java.util.List of keys is presented as an IList&lt;string&gt;.
        /// </summary>
        [Register("keys", "()Ljava/util/List;", "GetKeysHandler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        global::System.Collections.Generic.IList<string> Keys();

        /// <summary>
        /// The value is passed as a primitive ("Z"), so a null cannot be stored through this call,
        /// while the getter side uses boxed types.
        /// </summary>
        [Register("putBoolean", "(Ljava/lang/String;ZLcom/torvarel/core/persistence/Expiry;)V", "GetPutBoolean_Ljava_lang_String_ZLcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void PutBoolean(string key, bool value, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        /// <summary>
        /// Array puts take arrays of boxed elements ("[Ljava/lang/Boolean;"), unlike the scalar
        /// puts that take primitives. The element type must match the one GetBooleanArray expects.
        /// </summary>
        [Register("putBooleanArray", "(Ljava/lang/String;[Ljava/lang/Boolean;Lcom/torvarel/core/persistence/Expiry;)V", "GetPutBooleanArray_Ljava_lang_String_arrayLjava_lang_Boolean_Lcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        void PutBooleanArray(string key, global::Java.Lang.Boolean[] p1, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putDouble", "(Ljava/lang/String;DLcom/torvarel/core/persistence/Expiry;)V", "GetPutDouble_Ljava_lang_String_DLcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void PutDouble(string key, double value, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putDoubleArray", "(Ljava/lang/String;[Ljava/lang/Double;Lcom/torvarel/core/persistence/Expiry;)V", "GetPutDoubleArray_Ljava_lang_String_arrayLjava_lang_Double_Lcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        void PutDoubleArray(string key, global::Java.Lang.Double[] p1, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putInt", "(Ljava/lang/String;ILcom/torvarel/core/persistence/Expiry;)V", "GetPutInt_Ljava_lang_String_ILcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void PutInt(string key, int value, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putIntArray", "(Ljava/lang/String;[Ljava/lang/Integer;Lcom/torvarel/core/persistence/Expiry;)V", "GetPutIntArray_Ljava_lang_String_arrayLjava_lang_Integer_Lcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        void PutIntArray(string key, global::Java.Lang.Integer[] p1, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        /// <summary>
        /// JSON values cross the boundary as org.json objects rather than serialized text.
        /// </summary>
        [Register("putJsonArray", "(Ljava/lang/String;Lorg/json/JSONArray;Lcom/torvarel/core/persistence/Expiry;)V", "GetPutJsonArray_Ljava_lang_String_Lorg_json_JSONArray_Lcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void PutJsonArray(string key, global::Org.Json.JSONArray value, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putJsonObject", "(Ljava/lang/String;Lorg/json/JSONObject;Lcom/torvarel/core/persistence/Expiry;)V", "GetPutJsonObject_Ljava_lang_String_Lorg_json_JSONObject_Lcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void PutJsonObject(string key, global::Org.Json.JSONObject value, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putLong", "(Ljava/lang/String;JLcom/torvarel/core/persistence/Expiry;)V", "GetPutLong_Ljava_lang_String_JLcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void PutLong(string key, long value, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putLongArray", "(Ljava/lang/String;[Ljava/lang/Long;Lcom/torvarel/core/persistence/Expiry;)V", "GetPutLongArray_Ljava_lang_String_arrayLjava_lang_Long_Lcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        void PutLongArray(string key, global::Java.Lang.Long[] p1, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putString", "(Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/persistence/Expiry;)V", "GetPutString_Ljava_lang_String_Ljava_lang_String_Lcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void PutString(string key, string value, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        [Register("putStringArray", "(Ljava/lang/String;[Ljava/lang/String;Lcom/torvarel/core/persistence/Expiry;)V", "GetPutStringArray_Ljava_lang_String_arrayLjava_lang_String_Lcom_torvarel_core_persistence_Expiry_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]

        void PutStringArray(string key, string[] value, global::Com.Torvarel.Core.Persistence.Expiry expiry);

        /// <summary>
        /// Takes a single key and returns void, so whether the key existed is not reported;
        /// Contains can be checked beforehand.
        /// </summary>
        [Register("remove", "(Ljava/lang/String;)V", "GetRemove_Ljava_lang_String_Handler:Com.Torvarel.Core.Persistence.IDataLayerInvoker, CalriZa.Platform.Android")]
        void Remove(string key);

        /// <summary>
        /// Binds the nested Java class in which Kotlin places interface default bodies as static
        /// methods that take the interface instance as their first argument. DoNotGenerateAcw is
        /// set because this type wraps an existing Java class and needs no Java callable wrapper of
        /// its own.
        /// </summary>
        [Register("com/torvarel/core/persistence/DataLayer$DefaultImpls", DoNotGenerateAcw = true)]
        public sealed class DefaultImpls : global::Java.Lang.Object
        {
            /// <summary>
            /// Keyed by the Java class name; this is the object through which the class reference
            /// and static method IDs are looked up for every call below.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/torvarel/core/persistence/DataLayer$DefaultImpls", typeof(DefaultImpls));

            /// <summary>
            /// Raw JNI handle of the bound Java class, read through the shared _members.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Returns the shared member table so the Java.Lang.Object base resolves methods
            /// against this class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Reports this binding's Java class to the Java.Lang.Object base.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Reports the managed type that the class in ThresholdClass is bound to.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used by the runtime to wrap an existing Java reference; transfer says whether this
            /// wrapper takes over ownership of that reference.
            /// </summary>
            internal DefaultImpls(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Calls the Java static default body of collect, passing the interface instance as its
            /// first argument.
            /// </summary>
            [Register("collect", "(Lcom/torvarel/core/persistence/DataLayer;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
            public static unsafe global::Java.Lang.Object Collect(global::Com.Torvarel.Core.Persistence.IDataLayer _this, global::Kotlin.Coroutines.IContinuation _completion)
            {
                // The method name and JNI signature joined by a dot form the key used to find and
                // cache the Java method ID.
                const string __id = "collect.(Lcom/torvarel/core/persistence/DataLayer;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";

                try
                {
                    // Two JNI argument slots, for the receiver and the continuation, are allocated
                    // on the stack, so no heap memory is needed for the call.
                    JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                    // A null receiver becomes IntPtr.Zero, which Java sees as null. A non-null
                    // argument must derive from Java.Lang.Object, or the cast to read its handle
                    // throws InvalidCastException; the same holds for _completion.
                    __args[0] = new JniArgumentValue((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object)_this).Handle);
                    __args[1] = new JniArgumentValue((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object)_completion).Handle);
                    // Invokes the Java static method and returns a JNI local reference to the
                    // result, which may be the suspension marker.
                    global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                    // TransferLocalRef hands the local reference to the wrapper, which takes over
                    // releasing it.
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Runs in finally so both managed wrappers, and the handles they own, stay
                    // alive until the native call has returned, even if it throws.
                    global::System.GC.KeepAlive(_this);
                    global::System.GC.KeepAlive(_completion);
                }
            }
        }
    }
}
