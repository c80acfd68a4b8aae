// Stand-in for Mono.Android's Java.IO.FileOutputStream: writes (creates or replaces) a file of this machine.
using System.IO;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/FileOutputStream", DoNotGenerateAcw = true)]
	public class FileOutputStream : Java.Lang.Object
	{
		readonly FileStream stream;

		public FileOutputStream (string name)
		{
			stream = new FileStream (name, FileMode.Create, FileAccess.Write);
		}

		public virtual void Write (byte [] b, int off, int len)
		{
			stream.Write (b, off, len);
		}

		public virtual void Flush ()
		{
			stream.Flush ();
		}

		public virtual void Close ()
		{
			stream.Dispose ();
		}
	}
}
