// Stand-in for Mono.Android's Android.Widget.Toast: a short message over the screen. Shown on this
// stand-in by writing "[toast] message" to standard output.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/Toast", DoNotGenerateAcw = true)]
	public class Toast : Java.Lang.Object
	{
		readonly string? text;

		Toast (string? text)
		{
			this.text = text;
		}

		public static Toast MakeText (Context? context, string? text, ToastLength duration)
		{
			return new Toast (text);
		}

		public virtual void Show ()
		{
			Console.WriteLine ($"[toast] {text}");
		}
	}
}
