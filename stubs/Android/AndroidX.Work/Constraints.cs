// Stand-in for AndroidX.Work.Constraints (Xamarin.AndroidX.Work.Runtime): conditions a work waits
// for. The app sets none, so work here waits only for its delay.
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/Constraints", DoNotGenerateAcw = true)]
	public sealed class Constraints : Java.Lang.Object
	{
		Constraints ()
		{
		}

		[Register ("androidx/work/Constraints$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : Java.Lang.Object
		{
			public Constraints Build () => new Constraints ();
		}
	}
}
