// Stand-in for Mono.Android's Android.App.Instrumentation: sends key events to what is in front of
// the device, as the user's keys do. Only the back key does something here (Activity).
using System;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/Instrumentation", DoNotGenerateAcw = true)]
	public class Instrumentation : Java.Lang.Object
	{
		public virtual void SendKeyDownUpSync (Keycode key)
		{
			if (key == Keycode.Back)
				Activity.BackKey ();
		}
	}
}
