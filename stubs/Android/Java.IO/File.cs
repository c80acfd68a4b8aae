// Stand-in for Mono.Android's Java.IO.File: a Java file path, here a path of this machine.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object
	{
		readonly string path = string.Empty;

		public File (string pathname)
		{
			path = pathname;
		}

		protected File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual string AbsolutePath => System.IO.Path.GetFullPath (path);
	}
}
