using System;
using Android.Runtime;

namespace IO.Calmerex.Android.Tracking {
    /// <summary>
    /// The TrackCompletion that Tracker's Action&lt;bool&gt; overloads hand to Java: when Java
    /// reports that the call completed, the action runs with the result.
    /// </summary>
    internal sealed class CompletionDelegateWrapper : Java.Lang.Object, ITrackCompletion {
        readonly Action<bool> action;

        public CompletionDelegateWrapper(Action<bool> action)
        {
            this.action = action;
        }

        public void OnComplete(bool p0)
        {
            action(p0);
        }
    }
}
