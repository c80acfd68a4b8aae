// Stand-in for Mono.Android's Java.IO.FileInputStream: reads a file of this machine.
using System.IO;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/FileInputStream", DoNotGenerateAcw = true)]
	public class FileInputStream : Java.Lang.Object
	{
		readonly FileStream stream;

		public FileInputStream (string name)
		{
			stream = new FileStream (name, FileMode.Open, FileAccess.Read);
		}

		/// <summary>
		/// As in Java, -1 at the end of the file.
		/// </summary>
		public virtual int Read (byte [] b)
		{
			var count = stream.Read (b, 0, b.Length);
			return count == 0 && b.Length > 0 ? -1 : count;
		}

		public virtual void Close ()
		{
			stream.Dispose ();
		}
	}
}
