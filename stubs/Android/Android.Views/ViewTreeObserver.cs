// Stand-in for Mono.Android's Android.Views.ViewTreeObserver: the listeners of a view tree. No layout
// pass runs on this stand-in, so global layout listeners are kept and never called.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener> ();

		internal ViewTreeObserver ()
		{
		}

		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener? victim)
		{
			if (victim != null)
				globalLayoutListeners.Add (victim);
		}

		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener? victim)
		{
			if (victim != null)
				globalLayoutListeners.Remove (victim);
		}

		[Register ("android/view/ViewTreeObserver$OnGlobalLayoutListener", "", "Android.Views.ViewTreeObserver/IOnGlobalLayoutListenerInvoker")]
		public interface IOnGlobalLayoutListener : IJavaObject, IDisposable
		{
			void OnGlobalLayout ();
		}
	}
}
