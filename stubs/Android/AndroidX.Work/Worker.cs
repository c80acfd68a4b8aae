// Stand-in for AndroidX.Work.Worker (Xamarin.AndroidX.Work.Runtime): a worker whose work runs
// synchronously in DoWork.
using Android.Content;
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/Worker", DoNotGenerateAcw = true)]
	public abstract class Worker : ListenableWorker
	{
		protected Worker (Context context, WorkerParameters workerParams) : base (context, workerParams)
		{
		}

		public abstract Result DoWork ();

		internal sealed override Result StartWork () => DoWork ();
	}
}
