// Stand-in for Mono.Android's Android.App.Application: the app's process-wide context. The last
// application object created is Application.Context; before any is created, a plain one is made.
// The thread that creates it is the main thread, where answers that come later (a permission
// dialog's) are delivered.
using System;
using System.Threading;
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
			MainThread = SynchronizationContext.Current;
		}

		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			context = this;
			MainThread = SynchronizationContext.Current;
		}

		/// <summary>
		/// The main thread's queue (Android's main looper), or null when the application was made
		/// on a thread without one.
		/// </summary>
		internal static SynchronizationContext? MainThread { get; private set; }

		public static Context Context => context ?? new Application ();

		public virtual void OnCreate ()
		{
		}
	}
}
