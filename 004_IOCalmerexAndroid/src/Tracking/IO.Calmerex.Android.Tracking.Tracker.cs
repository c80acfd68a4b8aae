/*
 * Exposes the static attribute, identify, track and view methods of the Java class
 * io/calmerex/android/tracking/Tracker to C#. The overloads take a string, a dictionary, a
 * JSONObject and an optional completion callback. Each binding overload turns its managed
 * arguments into JNI handles and places them in a stack-allocated argument array, in the order of
 * the Java signature. It then calls the static method through the shared _members cache by its
 * name-and-descriptor key. Last, it releases the local references it created and keeps managed
 * arguments reachable until the call returns. The Action<bool> overloads at the top wrap the
 * delegate and forward to these binding overloads.
 */
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Tracking {
    /// <summary>
    /// Maps this managed type to the named Java class. DoNotGenerateAcw tells the build not to
    /// generate a Java callable wrapper, so the Java class must already exist in the bound library.
    /// </summary>
    [Register("io/calmerex/android/tracking/Tracker", DoNotGenerateAcw = true)]
    public sealed class Tracker : Java.Lang.Object {
        /// <summary>
        /// Wraps the delegate in a new CompletionDelegateWrapper and forwards it as the completion
        /// argument. Among the two-parameter identify overloads, only the one marked obsolete takes
        /// a dictionary first, so that is the one this resolves to.
        /// </summary>
        public static void Identify(System.Collections.Generic.IDictionary<string, object?>? values, System.Action<bool> action) 
            => Identify(values, new CompletionDelegateWrapper(action));
        /// <summary>
        /// Same forwarding for a JSONObject; it also lands on the obsolete identify variant that
        /// has no user id.
        /// </summary>
        public static void Identify(Org.Json.JSONObject? jsonObject, System.Action<bool> action)
            => Identify(jsonObject, new CompletionDelegateWrapper(action));
        /// <summary>
        /// The nullable annotations on these convenience overloads are not checked here. The values
        /// pass straight into binding overloads whose parameters are declared non-nullable.
        /// </summary>
        public static void Track(string? name, System.Action<bool> action)
            => Track(name, new CompletionDelegateWrapper(action));
        /// <summary>
        /// Forwards name, dictionary and wrapped callback to the three-argument track overload that
        /// takes a map.
        /// </summary>
        public static void Track(string? name, System.Collections.Generic.IDictionary<string, object?>? values, System.Action<bool> action)
            => Track(name, values, new CompletionDelegateWrapper(action));
        /// <summary>
        /// Same forwarding, with the JSONObject in place of the map.
        /// </summary>
        public static void Track(string? name, Org.Json.JSONObject? jsonObject, System.Action<bool> action)
            => Track(name, jsonObject, new CompletionDelegateWrapper(action));
        /// <summary>
        /// The wrapped callback becomes the second argument of view(String, TrackCompletion).
        /// </summary>
        public static void View(string? viewName, System.Action<bool> action)
            => View(viewName, new CompletionDelegateWrapper(action));
        /// <summary>
        /// Both strings, the dictionary and the wrapped callback map one-to-one onto the
        /// four-parameter view overload.
        /// </summary>
        public static void View(string? viewName, string? title, System.Collections.Generic.IDictionary<string, object?>? values, System.Action<bool> action)
            => View(viewName, title, values, new CompletionDelegateWrapper(action));
        /// <summary>
        /// Same four-parameter path, with a JSONObject third.
        /// </summary>
        public static void View(string? viewName, string? title, Org.Json.JSONObject? jsonObject, System.Action<bool> action)
            => View(viewName, title, jsonObject, new CompletionDelegateWrapper(action));
        /// <summary>
        /// No title: this resolves to the view overload taking a name, a map and a completion.
        /// </summary>
        public static void View(string? viewName, System.Collections.Generic.IDictionary<string, object?>? values, System.Action<bool> action)
            => View(viewName, values, new CompletionDelegateWrapper(action));
        /// <summary>
        /// No title, JSONObject variant.
        /// </summary>
        public static void View(string? viewName, Org.Json.JSONObject? jsonObject, System.Action<bool> action)
                    => View(viewName, jsonObject, new CompletionDelegateWrapper(action));

        /// <summary>
        /// Every method and property in this class shares this one member cache. It resolves the
        /// Java class once and caches method IDs under keys of the form name.descriptor. Each key
        /// passed to InvokeVoidMethod must match a Java method exactly, or the lookup fails when
        /// the call is made.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("io/calmerex/android/tracking/Tracker", typeof(Tracker));

        /// <summary>
        /// Raw JNI handle of the Java class, read through the cache. It is the cache's reference,
        /// not a local one made here, so nothing in this class deletes it.
        /// </summary>
        internal static System.IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override System.IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when an existing Java reference is surfaced to C#. The transfer value tells the
        /// base constructor whether this wrapper takes over the incoming reference or leaves it
        /// with the caller.
        /// </summary>
        internal Tracker(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// A null wrapper becomes IntPtr.Zero, which Java receives as null; otherwise the wrapper's
        /// own handle is returned. That handle stays owned by the wrapper, so callers keep the
        /// object alive instead of deleting the reference. Despite the parameter name, any
        /// Java.Lang.Object is accepted.
        /// </summary>
        static System.IntPtr HandleOf(Java.Lang.Object jsonObject)
            => jsonObject == null ? System.IntPtr.Zero : jsonObject.Handle;

        /// <summary>
        /// The explicit cast requires each ITrackCompletion implementation to derive from
        /// Java.Lang.Object. A purely managed implementation throws InvalidCastException here,
        /// before any Java call is made.
        /// </summary>
        static System.IntPtr HandleOf(ITrackCompletion completion)
            => completion == null ? System.IntPtr.Zero : ((Java.Lang.Object) completion).Handle;

        /// <summary>
        /// The descriptor in this attribute and the key string passed to InvokeVoidMethod below
        /// describe the same Java method and have to agree.
        /// </summary>
        [Register("attribute", "(Ljava/util/Map;)V", "")]
        public static unsafe void Attribute(System.Collections.Generic.IDictionary<string, object> values)
        {
            // The dictionary becomes a local JNI reference to a java.util.Map. It is created
            // before the try, so the finally only runs once the handle exists.
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                // One slot per Java parameter. stackalloc puts the array on this frame, so it is
                // valid only for the synchronous call below.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeValues);
                // Invokes the static method found under the name.descriptor key. If the call
                // throws, the finally block below still runs.
                _members.StaticMethods.InvokeVoidMethod("attribute.(Ljava/util/Map;)V", args);
            } finally {
                // Local references fill a limited per-thread table until the native frame returns.
                // Deleting them here, even when the call throws, keeps repeated calls from
                // exhausting it.
                JNIEnv.DeleteLocalRef(nativeValues);
                // Keeps the managed dictionary reachable until the Java call has finished.
                System.GC.KeepAlive(values);
            }
        }

        [Register("attribute", "(Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Attribute(System.Collections.Generic.IDictionary<string, object> values, ITrackCompletion completion)
        {
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeValues);
                // Slot order follows the descriptor: the map first, then the completion. A null
                // completion is passed as Java null.
                args[1] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("attribute.(Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
                // The completion wrapper owns the handle in args[1]. Keeping it alive stops it
                // from being collected, and its handle released, while Java still uses it.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("attribute", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void Attribute(Org.Json.JSONObject jsonObject)
        {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A JSONObject is already a Java object, so its existing handle goes in directly
                // and no local reference is created. That is why this finally has nothing to
                // delete.
                args[0] = new JniArgumentValue(HandleOf(jsonObject));
                _members.StaticMethods.InvokeVoidMethod("attribute.(Lorg/json/JSONObject;)V", args);
            } finally {
                // The handle belongs to the wrapper, so the wrapper must outlive the call.
                System.GC.KeepAlive(jsonObject);
            }
        }

        [Register("attribute", "(Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Attribute(Org.Json.JSONObject jsonObject, ITrackCompletion completion)
        {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // JSON payload first, completion second, as the descriptor requires.
                args[0] = new JniArgumentValue(HandleOf(jsonObject));
                args[1] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("attribute.(Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                System.GC.KeepAlive(jsonObject);
                // Both wrappers own the handles passed in, so both are kept alive.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("identify", "(Ljava/lang/String;)V", "")]
        public static unsafe void Identify(string userId)
        {
            // The user id becomes a new Java string local reference, owned and deleted by this
            // method. The managed string itself is never passed, so it needs no KeepAlive.
            System.IntPtr nativeUserId = JNIEnv.NewString(userId);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeUserId);
                // Only the id is sent; there are no extra values and no completion.
                _members.StaticMethods.InvokeVoidMethod("identify.(Ljava/lang/String;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeUserId);
            }
        }

        [Register("identify", "(Ljava/lang/String;Ljava/util/Map;)V", "")]
        public static unsafe void Identify(string userId, System.Collections.Generic.IDictionary<string, object> values)
        {
            System.IntPtr nativeUserId = JNIEnv.NewString(userId);
            // Two local references are made, user id then map, and the finally deletes both.
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeUserId);
                args[1] = new JniArgumentValue(nativeValues);
                // The id goes first and the values second, matching (String, Map).
                _members.StaticMethods.InvokeVoidMethod("identify.(Ljava/lang/String;Ljava/util/Map;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeUserId);
                JNIEnv.DeleteLocalRef(nativeValues);
                // Only the dictionary needs KeepAlive; the id string was turned into its own Java
                // reference.
                System.GC.KeepAlive(values);
            }
        }

        [Register("identify", "(Ljava/lang/String;Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Identify(string userId, System.Collections.Generic.IDictionary<string, object> values, ITrackCompletion completion)
        {
            System.IntPtr nativeUserId = JNIEnv.NewString(userId);
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                // Three slots, in order: user id, map, completion.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeUserId);
                args[1] = new JniArgumentValue(nativeValues);
                args[2] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("identify.(Ljava/lang/String;Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeUserId);
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
                // Both managed objects behind the map and completion stay reachable until Java
                // returns.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("identify", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "")]
        public static unsafe void Identify(string userId, Org.Json.JSONObject jsonObject)
        {
            // Ownership is mixed here: the id string is a local reference this method deletes,
            // while the JSONObject handle belongs to its wrapper.
            System.IntPtr nativeUserId = JNIEnv.NewString(userId);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeUserId);
                // The wrapper's handle is borrowed, not created, so only the id reference is
                // deleted in finally.
                args[1] = new JniArgumentValue(HandleOf(jsonObject));
                _members.StaticMethods.InvokeVoidMethod("identify.(Ljava/lang/String;Lorg/json/JSONObject;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeUserId);
                System.GC.KeepAlive(jsonObject);
            }
        }

        [Register("identify", "(Ljava/lang/String;Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Identify(string userId, Org.Json.JSONObject jsonObject, ITrackCompletion completion)
        {
            System.IntPtr nativeUserId = JNIEnv.NewString(userId);
            try {
                // Three slots, in order: user id, JSON payload, completion.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeUserId);
                args[1] = new JniArgumentValue(HandleOf(jsonObject));
                args[2] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("identify.(Ljava/lang/String;Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeUserId);
                System.GC.KeepAlive(jsonObject);
                // Both wrappers own the handles in args[1] and args[2].
                System.GC.KeepAlive(completion);
            }
        }

        /// <summary>
        /// Obsolete form that sends values with no user id. It is not called from this class; only
        /// the companion overload with a completion is reached by the Action&lt;bool&gt; wrapper
        /// above.
        /// </summary>
        [System.Obsolete("deprecated")]
        [Register("identify", "(Ljava/util/Map;)V", "")]
        public static unsafe void Identify(System.Collections.Generic.IDictionary<string, object> values)
        {
            // Same map conversion as the other dictionary overloads; the local reference is
            // released in finally.
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeValues);
                _members.StaticMethods.InvokeVoidMethod("identify.(Ljava/util/Map;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
            }
        }

        /// <summary>
        /// Obsolete completion variant of identify with a map; Identify(values, action) forwards
        /// here.
        /// </summary>
        [System.Obsolete("deprecated")]
        [Register("identify", "(Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Identify(System.Collections.Generic.IDictionary<string, object> values, ITrackCompletion completion)
        {
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeValues);
                args[1] = new JniArgumentValue(HandleOf(completion));
                // Map first, completion second, matching (Map, TrackCompletion).
                _members.StaticMethods.InvokeVoidMethod("identify.(Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
                System.GC.KeepAlive(completion);
            }
        }

        /// <summary>
        /// Obsolete JSON form without a user id; no local references are created, only the wrapper
        /// handle is passed.
        /// </summary>
        [System.Obsolete("deprecated")]
        [Register("identify", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void Identify(Org.Json.JSONObject jsonObject)
        {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(HandleOf(jsonObject));
                _members.StaticMethods.InvokeVoidMethod("identify.(Lorg/json/JSONObject;)V", args);
            } finally {
                System.GC.KeepAlive(jsonObject);
            }
        }

        /// <summary>
        /// Obsolete JSON variant with a completion; Identify(jsonObject, action) forwards here.
        /// </summary>
        [System.Obsolete("deprecated")]
        [Register("identify", "(Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Identify(Org.Json.JSONObject jsonObject, ITrackCompletion completion)
        {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(HandleOf(jsonObject));
                args[1] = new JniArgumentValue(HandleOf(completion));
                // Both handles are borrowed from their wrappers, so the finally only keeps them
                // alive.
                _members.StaticMethods.InvokeVoidMethod("identify.(Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                System.GC.KeepAlive(jsonObject);
                System.GC.KeepAlive(completion);
            }
        }

        [Register("track", "(Ljava/lang/String;)V", "")]
        public static unsafe void Track(string name)
        {
            // The event name becomes a Java string local reference that this method owns.
            System.IntPtr nativeName = JNIEnv.NewString(name);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeName);
                // With a name only, the call carries no properties and no completion.
                _members.StaticMethods.InvokeVoidMethod("track.(Ljava/lang/String;)V", args);
            } finally {
                // Released even if the Java call throws.
                JNIEnv.DeleteLocalRef(nativeName);
            }
        }

        [Register("track", "(Ljava/lang/String;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Track(string name, ITrackCompletion completion)
        {
            // The name is converted first; the completion handle is borrowed from its wrapper in
            // the slot below.
            System.IntPtr nativeName = JNIEnv.NewString(name);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeName);
                args[1] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("track.(Ljava/lang/String;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeName);
                // Only the completion needs KeepAlive, because the name string has its own Java
                // reference.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("track", "(Ljava/lang/String;Ljava/util/Map;)V", "")]
        public static unsafe void Track(string name, System.Collections.Generic.IDictionary<string, object> values)
        {
            System.IntPtr nativeName = JNIEnv.NewString(name);
            // The name and map are separate local references, both released in finally.
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeName);
                args[1] = new JniArgumentValue(nativeValues);
                // Arguments are in the order (String, Map).
                _members.StaticMethods.InvokeVoidMethod("track.(Ljava/lang/String;Ljava/util/Map;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeName);
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
            }
        }

        [Register("track", "(Ljava/lang/String;Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Track(string name, System.Collections.Generic.IDictionary<string, object> values, ITrackCompletion completion)
        {
            // The name and map are converted before the try; the completion is only read for its
            // handle inside it.
            System.IntPtr nativeName = JNIEnv.NewString(name);
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeName);
                args[1] = new JniArgumentValue(nativeValues);
                // The completion goes in the last slot; passing null sends Java null.
                args[2] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("track.(Ljava/lang/String;Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeName);
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
                // Both managed objects behind args[1] and args[2] stay reachable until the call
                // returns.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("track", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "")]
        public static unsafe void Track(string name, Org.Json.JSONObject jsonObject)
        {
            // The name is a local reference; the JSONObject is passed through its existing handle.
            System.IntPtr nativeName = JNIEnv.NewString(name);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeName);
                // A null JSONObject is passed as Java null through HandleOf.
                args[1] = new JniArgumentValue(HandleOf(jsonObject));
                _members.StaticMethods.InvokeVoidMethod("track.(Ljava/lang/String;Lorg/json/JSONObject;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeName);
                // Only the name reference is deleted here; the JSON handle stays with its wrapper.
                System.GC.KeepAlive(jsonObject);
            }
        }

        [Register("track", "(Ljava/lang/String;Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void Track(string name, Org.Json.JSONObject jsonObject, ITrackCompletion completion)
        {
            System.IntPtr nativeName = JNIEnv.NewString(name);
            try {
                // Three slots: name, JSON payload, completion.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeName);
                args[1] = new JniArgumentValue(HandleOf(jsonObject));
                args[2] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("track.(Ljava/lang/String;Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeName);
                System.GC.KeepAlive(jsonObject);
                // Both wrappers are kept alive because their handles are borrowed.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("view", "(Ljava/lang/String;)V", "")]
        public static unsafe void View(string viewName)
        {
            // The view name becomes a local Java string reference, deleted in finally.
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeViewName);
                // With a name only, the call carries no title, values or completion.
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
            }
        }

        [Register("view", "(Ljava/lang/String;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void View(string viewName, ITrackCompletion completion)
        {
            // The view name is converted first; the completion handle is borrowed in slot 1.
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                // The completion wrapper owns the handle in args[1].
                System.GC.KeepAlive(completion);
            }
        }

        [Register("view", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void View(string viewName, string title)
        {
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            // Each string gets its own local reference, even when title equals viewName, so both
            // are deleted separately.
            System.IntPtr nativeTitle = JNIEnv.NewString(title);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(nativeTitle);
                // The view name comes before the title in the (String, String) descriptor.
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Ljava/lang/String;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                JNIEnv.DeleteLocalRef(nativeTitle);
            }
        }

        [Register("view", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V", "")]
        public static unsafe void View(string viewName, string title, System.Collections.Generic.IDictionary<string, object> values)
        {
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            System.IntPtr nativeTitle = JNIEnv.NewString(title);
            // Three local references are created in order: view name, title, map.
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(nativeTitle);
                args[2] = new JniArgumentValue(nativeValues);
                // The order must match (String, String, Map); swapping name and title would pass
                // both silently, since both are strings.
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                JNIEnv.DeleteLocalRef(nativeTitle);
                JNIEnv.DeleteLocalRef(nativeValues);
                // Only the dictionary needs KeepAlive; the strings have their own references.
                System.GC.KeepAlive(values);
            }
        }

        [Register("view", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void View(string viewName, string title, System.Collections.Generic.IDictionary<string, object> values, ITrackCompletion completion)
        {
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            System.IntPtr nativeTitle = JNIEnv.NewString(title);
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                // Four slots for the four descriptor parameters: view name, title, map,
                // completion.
                JniArgumentValue* args = stackalloc JniArgumentValue[4];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(nativeTitle);
                args[2] = new JniArgumentValue(nativeValues);
                args[3] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                JNIEnv.DeleteLocalRef(nativeTitle);
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
                // The map and completion objects stay reachable until Java returns.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("view", "(Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V", "")]
        public static unsafe void View(string viewName, string title, Org.Json.JSONObject jsonObject)
        {
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            // Both strings are local references; the JSONObject is passed by its wrapper's handle.
            System.IntPtr nativeTitle = JNIEnv.NewString(title);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(nativeTitle);
                // The third slot holds the JSON payload, or Java null when it is null.
                args[2] = new JniArgumentValue(HandleOf(jsonObject));
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                JNIEnv.DeleteLocalRef(nativeTitle);
                // Only the two string references are deleted; the JSON handle is kept alive
                // instead.
                System.GC.KeepAlive(jsonObject);
            }
        }

        [Register("view", "(Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void View(string viewName, string title, Org.Json.JSONObject jsonObject, ITrackCompletion completion)
        {
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            System.IntPtr nativeTitle = JNIEnv.NewString(title);
            try {
                // Four slots: view name, title, JSON payload, completion.
                JniArgumentValue* args = stackalloc JniArgumentValue[4];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(nativeTitle);
                args[2] = new JniArgumentValue(HandleOf(jsonObject));
                args[3] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                JNIEnv.DeleteLocalRef(nativeTitle);
                System.GC.KeepAlive(jsonObject);
                // Both borrowed handles stay valid because their wrappers are kept alive.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("view", "(Ljava/lang/String;Ljava/util/Map;)V", "")]
        public static unsafe void View(string viewName, System.Collections.Generic.IDictionary<string, object> values)
        {
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            // With no title, the call goes to the (String, Map) descriptor, and the map is the
            // second argument.
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(nativeValues);
                // The key selects view(String, Map); the title-less overloads share the Java name
                // view but differ by descriptor.
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Ljava/util/Map;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
            }
        }

        [Register("view", "(Ljava/lang/String;Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void View(string viewName, System.Collections.Generic.IDictionary<string, object> values, ITrackCompletion completion)
        {
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            // The view name and map references are created before the try and deleted in finally.
            System.IntPtr nativeValues = JavaDictionary<string, object>.ToLocalJniHandle(values);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(nativeValues);
                // The completion goes last; null sends Java null.
                args[2] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Ljava/util/Map;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                JNIEnv.DeleteLocalRef(nativeValues);
                System.GC.KeepAlive(values);
                // The map and completion stay reachable for the duration of the call.
                System.GC.KeepAlive(completion);
            }
        }

        [Register("view", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "")]
        public static unsafe void View(string viewName, Org.Json.JSONObject jsonObject)
        {
            // The view name is a local reference; the JSONObject handle belongs to its wrapper.
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(HandleOf(jsonObject));
                // The JSON payload goes second, with no title.
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Lorg/json/JSONObject;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                // Only the name reference is deleted; the wrapper is kept alive.
                System.GC.KeepAlive(jsonObject);
            }
        }

        [Register("view", "(Ljava/lang/String;Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", "")]
        public static unsafe void View(string viewName, Org.Json.JSONObject jsonObject, ITrackCompletion completion)
        {
            System.IntPtr nativeViewName = JNIEnv.NewString(viewName);
            try {
                // Three slots: view name, JSON payload, completion.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeViewName);
                args[1] = new JniArgumentValue(HandleOf(jsonObject));
                args[2] = new JniArgumentValue(HandleOf(completion));
                _members.StaticMethods.InvokeVoidMethod("view.(Ljava/lang/String;Lorg/json/JSONObject;Lio/calmerex/android/tracking/TrackCompletion;)V", args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeViewName);
                System.GC.KeepAlive(jsonObject);
                // Both wrappers are kept alive, because Java receives their own handles, not new
                // references.
                System.GC.KeepAlive(completion);
            }
        }
    }
}
