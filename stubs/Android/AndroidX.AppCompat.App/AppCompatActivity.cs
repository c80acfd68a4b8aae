// Stand-in for AndroidX.AppCompat.App.AppCompatActivity (Xamarin.AndroidX.AppCompat): an activity
// that is a lifecycle owner; its Lifecycle follows the activity's state.
using System;
using Android.Runtime;

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : Android.App.Activity
	{
		public AppCompatActivity ()
		{
		}

		protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual AndroidX.Lifecycle.Lifecycle Lifecycle => new AndroidX.Lifecycle.Lifecycle (this);
	}
}
