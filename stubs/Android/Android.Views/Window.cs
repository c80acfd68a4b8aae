// Stand-in for Mono.Android's Android.Views.Window: an Android window, named in binding signatures.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public abstract class Window : Java.Lang.Object
	{
		protected Window (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
