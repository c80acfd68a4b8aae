/*
 * Wraps Java objects of the registered ActivityLifecycleCallback class in a managed type, with no
 * new Java wrapper class generated. Both overridden members read from one static peer-members
 * table.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Lang;
using JavaObject = Java.Lang.Object;

namespace IO.Calmerex.Android.Utilities
{
    [Register("io/calmerex/android/utilities/ActivityLifecycleCallback", DoNotGenerateAcw = true)]
    internal class ActivityLifecycleCallbackInvoker : ActivityLifecycleCallback
    {
        /// <summary>
        /// Shared by all instances, and built for this invoker type.
        /// </summary>
        private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("io/calmerex/android/utilities/ActivityLifecycleCallback", typeof(ActivityLifecycleCallbackInvoker));

        /// <summary>
        /// Wraps an existing Java object from its JNI handle; transfer tells the base how to treat
        /// that reference.
        /// </summary>
        public ActivityLifecycleCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Type ThresholdType
        {
            // Reports the invoker type itself, taken from the shared table.
            get { return _members.ManagedPeerType; }
        }
    }
}
