/*
 * Exposes managed wrappers for Java classes that each hold a set of string keys and one static
 * INSTANCE object, plus a registry that lets the Android runtime find managed types for nested
 * Java classes in four packages. Each wrapper pairs compile-time string constants with a static
 * JniPeerMembers, and every JNI-facing member reads from it. Instance fetches the Java INSTANCE
 * field through it, and the class-handle and threshold overrides report the class it describes.
 * __TypeRegistrations.RegisterPackages must run before the runtime can resolve those packages;
 * after that, each lookup method builds its mapping array on first use and passes it to the shared
 * Lookup helper.
 */
using System;
using Android.Runtime;
using Java.Interop;

using _Microsoft.Android.Resource.Designer;

/// <summary>
/// This class is obsoleted in this android platform
/// </summary>
[global::System.Obsolete("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register("AppCollectorConstants", DoNotGenerateAcw = true)]
public sealed class AppCollectorConstants : global::Java.Lang.Object
{
    /// <summary>
    /// Register links this constant to the Java static field APP_BUILD. Because it is a C# const,
    /// its value is copied into each caller at build time, so a changed string here only reaches
    /// code that is rebuilt.
    /// </summary>
    [global::Android.Runtime.Register("APP_BUILD")]
    [Obsolete("deprecated")]
    public const string AppBuild = "app_build";

    /// <summary>
    /// Like every key in these classes, this is a plain string with no JNI call behind it, so
    /// reading it never touches the Java side.
    /// </summary>
    [global::Android.Runtime.Register("APP_MEMORY_USAGE")]
    [Obsolete("deprecated")]
    public const string AppMemoryUsage = "app_memory_usage";

    [global::Android.Runtime.Register("APP_NAME")]
    [Obsolete("deprecated")]
    public const string AppName = "app_name";

    [global::Android.Runtime.Register("APP_RDNS")]
    [Obsolete("deprecated")]
    public const string AppRdns = "app_rdns";

    [global::Android.Runtime.Register("APP_UUID")]
    [Obsolete("deprecated")]
    public const string AppUuid = "app_uuid";

    [global::Android.Runtime.Register("APP_VERSION")]
    [Obsolete("deprecated")]
    public const string AppVersion = "app_version";


    /// <summary>
    /// Each read makes a fresh JNI call and nothing is cached. The field is looked up by name plus
    /// its JNI type descriptor, where "L...;" names the class itself. TransferLocalRef hands the
    /// returned local reference to the wrapper, which then owns and releases it. The trailing !
    /// only silences the nullable warning.
    /// </summary>
    [global::Android.Runtime.Register("INSTANCE")]
    public static global::AppCollectorConstants Instance =>
        global::Java.Lang.Object.GetObject<global::AppCollectorConstants>(
            _members.StaticFields.GetObjectValue(
                "INSTANCE.LAppCollectorConstants;").Handle,
            Android.Runtime.JniHandleOwnership.TransferLocalRef)!;


    /// <summary>
    /// The new modifier hides the base class member of the same name, so code that reaches this
    /// type statically gets this class's Java class handle rather than the base one.
    /// </summary>
    internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;


    /// <summary>
    /// This is built during type initialisation, before any property above can read it. The first
    /// argument is the JNI class name, which has no package path, and matches the Register
    /// attribute on the class. Every JNI member of the class depends on this one object.
    /// </summary>
    static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("AppCollectorConstants", typeof(global::AppCollectorConstants));

    /// <summary>
    /// The attributes hide this from debuggers and editor completion. It returns the same shared
    /// _members, so the base class resolves fields and methods against this Java class.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    /// <summary>
    /// This reports the same class handle as class_ref. Both read _members, so they cannot drift
    /// apart.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    /// <summary>
    /// ManagedPeerType is the typeof passed when _members was built. This base-class hook therefore
    /// always names this sealed class.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType => _members.ManagedPeerType;


    /// <summary>
    /// The runtime uses this signature to wrap an existing Java reference, which is how Instance
    /// gets its object through GetObject. Because it is internal, code outside this assembly cannot
    /// create new wrappers. transfer tells the base class whether it now owns javaReference.
    /// </summary>
    internal AppCollectorConstants(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }
}

/// <summary>
/// This class is obsoleted in this android platform
/// </summary>
[global::System.Obsolete("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register("ConnectivityCollectorConstants", DoNotGenerateAcw = true)]
public sealed class ConnectivityCollectorConstants : global::Java.Lang.Object
{
    /// <summary>
    /// These keys follow the same pattern as AppCollectorConstants. Each const value is the key
    /// string itself, and the Register name is the Java field it mirrors.
    /// </summary>
    [global::Android.Runtime.Register("CARRIER")]
    [Obsolete("deprecated")]
    public const string Carrier = "carrier";

    [global::Android.Runtime.Register("CARRIER_ISO")]
    [Obsolete("deprecated")]
    public const string CarrierIso = "carrier_iso";

    [global::Android.Runtime.Register("CARRIER_MCC")]
    [Obsolete("deprecated")]
    public const string CarrierMcc = "carrier_mcc";

    [global::Android.Runtime.Register("CARRIER_MNC")]
    [Obsolete("deprecated")]
    public const string CarrierMnc = "carrier_mnc";

    [global::Android.Runtime.Register("CONNECTION_TYPE")]
    [Obsolete("deprecated")]
    public const string ConnectionType = "connection_type";

    /// <summary>
    /// Here the value is "device_connected", not "is_connected". Anything that matches keys must
    /// use the string value, not a name derived from the member.
    /// </summary>
    [global::Android.Runtime.Register("IS_CONNECTED")]
    [Obsolete("deprecated")]
    public const string IsConnected = "device_connected";


    /// <summary>
    /// This is the same fetch as AppCollectorConstants.Instance. Only the descriptor differs, and
    /// it must spell this class's JNI name exactly for the field lookup to match.
    /// </summary>
    [global::Android.Runtime.Register("INSTANCE")]
    public static global::ConnectivityCollectorConstants Instance =>
        global::Java.Lang.Object.GetObject<global::ConnectivityCollectorConstants>(
            _members.StaticFields.GetObjectValue(
                "INSTANCE.LConnectivityCollectorConstants;").Handle,
            Android.Runtime.JniHandleOwnership.TransferLocalRef)!;


    internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;


    /// <summary>
    /// The JNI name string and the typeof must name the same class. If either is renamed alone, the
    /// wrapper reports a different class from the one its members bind against.
    /// </summary>
    static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("ConnectivityCollectorConstants", typeof(global::ConnectivityCollectorConstants));

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType => _members.ManagedPeerType;


    /// <summary>
    /// This works the same way as the other wrappers: it is reached through GetObject when Instance
    /// wraps the Java singleton.
    /// </summary>
    internal ConnectivityCollectorConstants(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }
}

/// <summary>
/// This class is obsoleted in this android platform
/// </summary>
[global::System.Obsolete("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register("CoreConstant", DoNotGenerateAcw = true)]
public sealed class CoreConstant : global::Java.Lang.Object
{
    /// <summary>
    /// The value "deep_link_param" differs in wording from the member name DeepLinkQueryPrefix, so
    /// match on the value.
    /// </summary>
    [global::Android.Runtime.Register("DEEP_LINK_QUERY_PREFIX")]
    [Obsolete("deprecated")]
    public const string DeepLinkQueryPrefix = "deep_link_param";

    [global::Android.Runtime.Register("DEEP_LINK_URL")]
    [Obsolete("deprecated")]
    public const string DeepLinkUrl = "deep_link_url";

    [global::Android.Runtime.Register("KILL_VISITOR_SESSION")]
    [Obsolete("deprecated")]
    public const string KillVisitorSession = "kill_visitor_session";

    /// <summary>
    /// This value, "event", is the same string as DispatchType.Event. A map keyed by these strings
    /// cannot tell the two apart.
    /// </summary>
    [global::Android.Runtime.Register("KILL_VISITOR_SESSION_EVENT_KEY")]
    [Obsolete("deprecated")]
    public const string KillVisitorSessionEventKey = "event";

    [global::Android.Runtime.Register("LEAVE_TRACE_QUERY_PARAM")]
    [Obsolete("deprecated")]
    public const string LeaveTraceQueryParam = "leave_trace";

    [global::Android.Runtime.Register("LIBRARY_VERSION")]
    [Obsolete("deprecated")]
    public const string LibraryVersion = "library_version";

    [global::Android.Runtime.Register("REQUEST_UUID")]
    [Obsolete("deprecated")]
    public const string RequestUuid = "request_uuid";

    [global::Android.Runtime.Register("TEALIUM_EVENT")]
    [Obsolete("deprecated")]
    public const string TealiumEvent = "tealium_event";

    [global::Android.Runtime.Register("TEALIUM_EVENT_TYPE")]
    [Obsolete("deprecated")]
    public const string TealiumEventType = "tealium_event_type";

    /// <summary>
    /// This is the only key here with a dotted prefix. "cp.trace_id" is stored as one literal
    /// string, not split into parts.
    /// </summary>
    [global::Android.Runtime.Register("TRACE_ID")]
    [Obsolete("deprecated")]
    public const string TraceId = "cp.trace_id";

    /// <summary>
    /// This differs from TraceId: "tealium_trace_id" is the query-parameter key, while TraceId
    /// holds the stored key. The two are distinct strings.
    /// </summary>
    [global::Android.Runtime.Register("TRACE_ID_QUERY_PARAM")]
    [Obsolete("deprecated")]
    public const string TraceIdQueryParam = "tealium_trace_id";


    /// <summary>
    /// This reads the INSTANCE field of CoreConstant, whose descriptor is "LCoreConstant;". A fresh
    /// wrapper reference is made on each access, as in the other classes.
    /// </summary>
    [global::Android.Runtime.Register("INSTANCE")]
    public static global::CoreConstant Instance =>
        global::Java.Lang.Object.GetObject<global::CoreConstant>(
            _members.StaticFields.GetObjectValue(
                "INSTANCE.LCoreConstant;").Handle,
            Android.Runtime.JniHandleOwnership.TransferLocalRef)!;


    internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;


    /// <summary>
    /// The JNI name "CoreConstant" has no "Constants" suffix, unlike its sibling classes. It must
    /// stay equal to the Register name.
    /// </summary>
    static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("CoreConstant", typeof(global::CoreConstant));

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType => _members.ManagedPeerType;


    internal CoreConstant(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }
}

/// <summary>
/// This class is obsoleted in this android platform
/// </summary>
[global::System.Obsolete("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register("DeviceCollectorConstants", DoNotGenerateAcw = true)]
public sealed class DeviceCollectorConstants : global::Java.Lang.Object
{
    [global::Android.Runtime.Register("DEVICE")]
    [Obsolete("deprecated")]
    public const string Device = "device";

    [global::Android.Runtime.Register("DEVICE_ARCHITECTURE")]
    [Obsolete("deprecated")]
    public const string DeviceArchitecture = "device_architecture";

    /// <summary>
    /// The value says "free" while the member says "Available". The same holds for the
    /// system-storage key below.
    /// </summary>
    [global::Android.Runtime.Register("DEVICE_AVAILABLE_EXTERNAL_STORAGE")]
    [Obsolete("deprecated")]
    public const string DeviceAvailableExternalStorage = "device_free_external_storage";

    [global::Android.Runtime.Register("DEVICE_AVAILABLE_SYSTEM_STORAGE")]
    [Obsolete("deprecated")]
    public const string DeviceAvailableSystemStorage = "device_free_system_storage";

    [global::Android.Runtime.Register("DEVICE_CPU_TYPE")]
    [Obsolete("deprecated")]
    public const string DeviceCpuType = "device_cputype";

    [global::Android.Runtime.Register("DEVICE_LANGUAGE")]
    [Obsolete("deprecated")]
    public const string DeviceLanguage = "device_language";

    [global::Android.Runtime.Register("DEVICE_LOGICAL_RESOLUTION")]
    [Obsolete("deprecated")]
    public const string DeviceLogicalResolution = "device_logical_resolution";

    [global::Android.Runtime.Register("DEVICE_MANUFACTURER")]
    [Obsolete("deprecated")]
    public const string DeviceManufacturer = "device_manufacturer";

    [global::Android.Runtime.Register("DEVICE_MODEL")]
    [Obsolete("deprecated")]
    public const string DeviceModel = "device_model";

    [global::Android.Runtime.Register("DEVICE_ORIENTATION")]
    [Obsolete("deprecated")]
    public const string DeviceOrientation = "device_orientation";

    /// <summary>
    /// Three keys in this class drop the "device_" prefix: "origin", "os_name" and "platform". Do
    /// not assume the prefix when building keys.
    /// </summary>
    [global::Android.Runtime.Register("DEVICE_ORIGIN")]
    [Obsolete("deprecated")]
    public const string DeviceOrigin = "origin";

    [global::Android.Runtime.Register("DEVICE_OS_BUILD")]
    [Obsolete("deprecated")]
    public const string DeviceOsBuild = "device_os_build";

    [global::Android.Runtime.Register("DEVICE_OS_NAME")]
    [Obsolete("deprecated")]
    public const string DeviceOsName = "os_name";

    [global::Android.Runtime.Register("DEVICE_OS_VERSION")]
    [Obsolete("deprecated")]
    public const string DeviceOsVersion = "device_os_version";

    [global::Android.Runtime.Register("DEVICE_PLATFORM")]
    [Obsolete("deprecated")]
    public const string DevicePlatform = "platform";

    [global::Android.Runtime.Register("DEVICE_RESOLUTION")]
    [Obsolete("deprecated")]
    public const string DeviceResolution = "device_resolution";

    /// <summary>
    /// The value adds "android", giving "device_android_runtime", which the member name
    /// DeviceRuntime does not show.
    /// </summary>
    [global::Android.Runtime.Register("DEVICE_RUNTIME")]
    [Obsolete("deprecated")]
    public const string DeviceRuntime = "device_android_runtime";


    /// <summary>
    /// This fetches the Java singleton for DeviceCollectorConstants. The result is a wrapper, and
    /// the key constants above do not depend on it.
    /// </summary>
    [global::Android.Runtime.Register("INSTANCE")]
    public static global::DeviceCollectorConstants Instance =>
        global::Java.Lang.Object.GetObject<global::DeviceCollectorConstants>(
            _members.StaticFields.GetObjectValue(
                "INSTANCE.LDeviceCollectorConstants;").Handle,
            Android.Runtime.JniHandleOwnership.TransferLocalRef)!;


    internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;


    static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("DeviceCollectorConstants", typeof(global::DeviceCollectorConstants));

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType => _members.ManagedPeerType;


    /// <summary>
    /// This is the wrapping constructor used by GetObject. It is internal, like its siblings.
    /// </summary>
    internal DeviceCollectorConstants(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }
}

/// <summary>
/// This class is obsoleted in this android platform
/// </summary>
[global::System.Obsolete("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register("DispatchType", DoNotGenerateAcw = true)]
public sealed class DispatchType : global::Java.Lang.Object
{
    /// <summary>
    /// These three values are short, lowercase dispatch kinds. "event" is also used as
    /// CoreConstant.KillVisitorSessionEventKey.
    /// </summary>
    [global::Android.Runtime.Register("EVENT")]
    [Obsolete("deprecated")]
    public const string Event = "event";

    [global::Android.Runtime.Register("REMOTE_API")]
    [Obsolete("deprecated")]
    public const string RemoteApi = "remote_api";

    [global::Android.Runtime.Register("VIEW")]
    [Obsolete("deprecated")]
    public const string View = "view";


    /// <summary>
    /// This reads DispatchType's own INSTANCE field. The descriptor "LDispatchType;" must change if
    /// the class is renamed.
    /// </summary>
    [global::Android.Runtime.Register("INSTANCE")]
    public static global::DispatchType Instance =>
        global::Java.Lang.Object.GetObject<global::DispatchType>(
            _members.StaticFields.GetObjectValue(
                "INSTANCE.LDispatchType;").Handle,
            Android.Runtime.JniHandleOwnership.TransferLocalRef)!;


    internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;


    static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("DispatchType", typeof(global::DispatchType));

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType => _members.ManagedPeerType;


    internal DispatchType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }
}

/// <summary>
/// This class is obsoleted in this android platform
/// </summary>
[global::System.Obsolete("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register("TealiumCollectorConstants", DoNotGenerateAcw = true)]
public sealed class TealiumCollectorConstants : global::Java.Lang.Object
{
    /// <summary>
    /// Each value here is the member name in snake case, except TealiumDatasourceId, whose value
    /// ends at "tealium_datasource" with no "_id".
    /// </summary>
    [global::Android.Runtime.Register("TEALIUM_ACCOUNT")]
    [Obsolete("deprecated")]
    public const string TealiumAccount = "tealium_account";

    [global::Android.Runtime.Register("TEALIUM_DATASOURCE_ID")]
    [Obsolete("deprecated")]
    public const string TealiumDatasourceId = "tealium_datasource";

    [global::Android.Runtime.Register("TEALIUM_ENVIRONMENT")]
    [Obsolete("deprecated")]
    public const string TealiumEnvironment = "tealium_environment";

    [global::Android.Runtime.Register("TEALIUM_LIBRARY_NAME")]
    [Obsolete("deprecated")]
    public const string TealiumLibraryName = "tealium_library_name";

    [global::Android.Runtime.Register("TEALIUM_LIBRARY_VERSION")]
    [Obsolete("deprecated")]
    public const string TealiumLibraryVersion = "tealium_library_version";

    [global::Android.Runtime.Register("TEALIUM_PROFILE")]
    [Obsolete("deprecated")]
    public const string TealiumProfile = "tealium_profile";

    [global::Android.Runtime.Register("TEALIUM_VISITOR_ID")]
    [Obsolete("deprecated")]
    public const string TealiumVisitorId = "tealium_visitor_id";


    /// <summary>
    /// This is the same INSTANCE fetch pattern. The reference returned by GetObjectValue is handed
    /// over, not copied, because of TransferLocalRef.
    /// </summary>
    [global::Android.Runtime.Register("INSTANCE")]
    public static global::TealiumCollectorConstants Instance =>
        global::Java.Lang.Object.GetObject<global::TealiumCollectorConstants>(
            _members.StaticFields.GetObjectValue(
                "INSTANCE.LTealiumCollectorConstants;").Handle,
            Android.Runtime.JniHandleOwnership.TransferLocalRef)!;


    internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;


    static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("TealiumCollectorConstants", typeof(global::TealiumCollectorConstants));

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType => _members.ManagedPeerType;


    internal TealiumCollectorConstants(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }
}

/// <summary>
/// This class is obsoleted in this android platform
/// </summary>
[global::System.Obsolete("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register("TimeCollectorConstants", DoNotGenerateAcw = true)]
public sealed class TimeCollectorConstants : global::Java.Lang.Object
{
    /// <summary>
    /// These five keys share the "timestamp" stem. The Unix and milliseconds variants are separate
    /// keys, not suffixes added at run time.
    /// </summary>
    [global::Android.Runtime.Register("TIMESTAMP")]
    [Obsolete("deprecated")]
    public const string Timestamp = "timestamp";

    [global::Android.Runtime.Register("TIMESTAMP_LOCAL")]
    [Obsolete("deprecated")]
    public const string TimestampLocal = "timestamp_local";

    [global::Android.Runtime.Register("TIMESTAMP_OFFSET")]
    [Obsolete("deprecated")]
    public const string TimestampOffset = "timestamp_offset";

    [global::Android.Runtime.Register("TIMESTAMP_UNIX")]
    [Obsolete("deprecated")]
    public const string TimestampUnix = "timestamp_unix";

    [global::Android.Runtime.Register("TIMESTAMP_UNIX_MILLISECONDS")]
    [Obsolete("deprecated")]
    public const string TimestampUnixMilliseconds = "timestamp_unix_milliseconds";


    /// <summary>
    /// This fetches TimeCollectorConstants' Java singleton through the shared _members.
    /// </summary>
    [global::Android.Runtime.Register("INSTANCE")]
    public static global::TimeCollectorConstants Instance =>
        global::Java.Lang.Object.GetObject<global::TimeCollectorConstants>(
            _members.StaticFields.GetObjectValue(
                "INSTANCE.LTimeCollectorConstants;").Handle,
            Android.Runtime.JniHandleOwnership.TransferLocalRef)!;


    internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;


    static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("TimeCollectorConstants", typeof(global::TimeCollectorConstants));

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [global::System.Diagnostics.DebuggerBrowsable(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable(
        global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType => _members.ManagedPeerType;


    /// <summary>
    /// This constructor lets the runtime wrap the Java object returned by Instance.
    /// </summary>
    internal TimeCollectorConstants(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }
}

namespace Java.Interop
{
    /// <summary>
    /// Links Java package names to functions that turn a JNI class name into a managed Type. It
    /// covers only the nested Java classes listed in the arrays below.
    /// </summary>
    internal class __TypeRegistrations
    {
        /// <summary>
        /// Each array stays null until its package's lookup first runs. The ??= in that method then
        /// fills it once and reuses it.
        /// </summary>
        static string[]? package_com_tealium_core_events_mappings;
        static string[]? package_com_tealium_core_messaging_mappings;
        static string[]? package_com_tealium_core_persistence_mappings;
        static string[]? package_com_tealium_dispatcher_mappings;

        /// <summary>
        /// This must be called before the runtime needs these types. Until then, a Java object of
        /// one of these classes has no managed type to map to through this registry.
        /// </summary>
        public static void RegisterPackages()
        {
            // The two arrays are paired by position. The fourth package string is served by the
            // fourth converter, so adding a package means adding to both lists in the same order.
            TypeManager.RegisterPackages(
                new string[] {
                    "com/tealium/core/events",
                    "com/tealium/core/messaging",
                    "com/tealium/core/persistence",
                    "com/tealium/dispatcher",
                },
                new global::System.Converter<string, global::System.Type>[] {
                    lookup_com_tealium_core_events_package,
                    lookup_com_tealium_core_messaging_package,
                    lookup_com_tealium_core_persistence_package,
                    lookup_com_tealium_dispatcher_package,
                });
        }

        /// <summary>
        /// Type.GetType here takes a name that is only known at run time, which the trimmer cannot
        /// follow. The attribute silences that warning rather than keeping the named types.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessageAttribute("Trimming", "IL2057")]
        static Type? Lookup (string[]? mappings, string javaType)
        {
            // Each mapping entry is "javaName:managedName", split at the colon. A JNI name absent
            // from the array yields null.
            var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
            // An unknown class returns null here, which tells the caller that this package has no
            // mapping for it.
            if (managedType == null) { return null; }

            // The name carries no assembly qualifier, so Type.GetType searches the calling
            // assembly and the core library. If the type is not found there, it returns null.
            return global::System.Type.GetType (managedType);
        }

        /// <summary>
        /// Called with a JNI name such as "com/tealium/core/events/EventTrigger$Companion". Given
        /// that exact string, it returns the Type for the managed name after the colon.
        /// </summary>
        static global::System.Type? lookup_com_tealium_core_events_package (string klass)
        {
            // The array is built on the first call only. Later calls reuse it, so editing the
            // entries has effect only from a fresh process.
            package_com_tealium_core_events_mappings ??= new string[] {
                "com/tealium/core/events/EventTrigger$Companion:Com.Tealium.Core.Events.IEventTrigger/Companion",
            };
            // Any other class in this package falls through Lookup to null.
            return Lookup (package_com_tealium_core_events_mappings, klass);
        }

        static global::System.Type? lookup_com_tealium_core_messaging_package (string klass)
        {
            // The "$DefaultImpls" suffix is part of the Java name. Only that nested class is
            // mapped, not ActivityObserverListener itself.
            package_com_tealium_core_messaging_mappings ??= new string[] {
                "com/tealium/core/messaging/ActivityObserverListener$DefaultImpls:Com.Tealium.Core.Messaging.IActivityObserverListener/DefaultImpls",
            };
            return Lookup (package_com_tealium_core_messaging_mappings, klass);
        }

        static global::System.Type? lookup_com_tealium_core_persistence_package (string klass)
        {
            // There is one entry, for DataLayer's nested DefaultImpls class. Any other name in
            // this package resolves to null.
            package_com_tealium_core_persistence_mappings ??= new string[] {
                "com/tealium/core/persistence/DataLayer$DefaultImpls:Com.Tealium.Core.Persistence.IDataLayer/DefaultImpls",
            };
            return Lookup (package_com_tealium_core_persistence_mappings, klass);
        }

        static global::System.Type? lookup_com_tealium_dispatcher_package (string klass)
        {
            // This package has two entries, both nested in Dispatch, so a lookup checks both
            // before returning null. For example, "com/tealium/dispatcher/Dispatch$Keys" maps to
            // the managed name after its colon.
            package_com_tealium_dispatcher_mappings ??= new string[] {
                "com/tealium/dispatcher/Dispatch$DefaultImpls:Com.Tealium.Dispatcher.IDispatch/DefaultImpls",
                "com/tealium/dispatcher/Dispatch$Keys:Com.Tealium.Dispatcher.IDispatch/Keys",
            };
            // Like the other packages, this goes through the shared Lookup. The null and
            // unknown-name handling therefore lives only there.
            return Lookup (package_com_tealium_dispatcher_mappings, klass);
        }
    }
}
