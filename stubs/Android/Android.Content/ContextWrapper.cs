// Stand-in for Mono.Android's Android.Content.ContextWrapper: a context that hands its work to a
// base context, attached once.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public class ContextWrapper : Context
	{
		public ContextWrapper (Context? @base)
		{
			BaseContext = @base;
		}

		protected ContextWrapper ()
		{
		}

		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public Context? BaseContext { get; private set; }

		protected virtual void AttachBaseContext (Context? @base)
		{
			BaseContext = @base;
		}
	}
}
