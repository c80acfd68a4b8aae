// Stand-in for AndroidX.Work.ListenableWorker (Xamarin.AndroidX.Work.Runtime): the base of a worker,
// and the result a worker reports.
using Android.Content;
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/ListenableWorker", DoNotGenerateAcw = true)]
	public abstract class ListenableWorker : Java.Lang.Object
	{
		protected ListenableWorker (Context appContext, WorkerParameters workerParams)
		{
		}

		/// <summary>
		/// Runs the work; the stand-in's WorkManager calls it on a pool thread.
		/// </summary>
		internal abstract Result StartWork ();

		[Register ("androidx/work/ListenableWorker$Result", DoNotGenerateAcw = true)]
		public class Result : Java.Lang.Object
		{
			Result (bool isSuccess)
			{
				IsSuccess = isSuccess;
			}

			internal bool IsSuccess { get; }

			public static Result InvokeSuccess () => new Result (true);
		}
	}
}
