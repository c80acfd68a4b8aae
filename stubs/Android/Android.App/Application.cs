// Stand-in for Mono.Android's Android.App.Application: the app's process-wide context. The last
// application object created is Application.Context; before any is created, a plain one is made.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Context
	{
		static Context? context;

		public Application ()
		{
			context = this;
		}

		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			context = this;
		}

		public static Context Context => context ?? new Application ();

		public virtual void OnCreate ()
		{
		}
	}
}
