// Stand-in for Mono.Android's Android.Widget.PopupWindow: an Android popup window, named in binding signatures.
using System;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/PopupWindow", DoNotGenerateAcw = true)]
	public class PopupWindow : Java.Lang.Object
	{
		protected PopupWindow (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
