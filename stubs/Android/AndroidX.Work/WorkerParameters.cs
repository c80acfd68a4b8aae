// Stand-in for AndroidX.Work.WorkerParameters (Xamarin.AndroidX.Work.Runtime): what a worker is
// created with.
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/WorkerParameters", DoNotGenerateAcw = true)]
	public sealed class WorkerParameters : Java.Lang.Object
	{
		internal WorkerParameters (Data inputData)
		{
			InputData = inputData;
		}

		public Data InputData { get; }
	}
}
