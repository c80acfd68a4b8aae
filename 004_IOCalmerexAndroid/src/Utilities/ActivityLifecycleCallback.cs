using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Utilities
{
    // Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.utilities']/class[@name='ActivityLifecycleCallback']"
    [Register("io/calmerex/android/utilities/ActivityLifecycleCallback", DoNotGenerateAcw = true)]
    public abstract class ActivityLifecycleCallback : Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/calmerex/android/utilities/ActivityLifecycleCallback", typeof(ActivityLifecycleCallback));

        protected ActivityLifecycleCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }
    }
}
