// Stand-in for MAUI's Android-only Microsoft.Maui.MauiAppCompatActivity: the activity that shows a
// MAUI app's window. On Android its OnCreate makes the application's window and its lifecycle
// drives the window's; here the host makes the window and drives its lifecycle, and this activity
// is the plain AppCompatActivity around it.
using System;
using Android.Runtime;

namespace Microsoft.Maui
{
	public class MauiAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
	{
		public MauiAppCompatActivity ()
		{
		}

		protected MauiAppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
