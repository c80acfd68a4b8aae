// Stand-in for Mono.Android's Android.App.Service: the base of an Android service component.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract class Service : Context
	{
		protected Service ()
		{
		}

		protected Service (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
