// Stand-in for MAUI's Android-only Microsoft.Maui.MauiAppCompatActivity: the activity that shows a
// MAUI app's window. On Android its OnCreate makes the application's window and its lifecycle
// drives the window's through MAUI's Android lifecycle events; here the host makes the window
// before it starts the activity, and the activity drives it as those events do: resumed, the window
// is activated; paused, deactivated; stopped, stopped (the app's OnSleep); restarted, resumed (the
// app's OnResume).
using System;
using System.Linq;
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

		static IWindow MauiWindow => MauiApplication.Current?.Application?.Windows.FirstOrDefault ();

		protected override void OnRestart ()
		{
			base.OnRestart ();
			MauiWindow?.Resumed ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			MauiWindow?.Activated ();
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			MauiWindow?.Deactivated ();
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			MauiWindow?.Stopped ();
		}
	}
}
