// Stand-in for AndroidX.Work.WorkManager (Xamarin.AndroidX.Work.Runtime): runs deferred work in
// this process. An enqueued request waits its initial delay, then a new instance of its worker class
// (constructor (Context, WorkerParameters)) does the work on a pool thread. Work still waiting is
// lost when the process ends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Google.Common.Util.Concurrent;

namespace AndroidX.Work
{
	[Register ("androidx/work/WorkManager", DoNotGenerateAcw = true)]
	public abstract class WorkManager : Java.Lang.Object
	{
		static WorkManager? instance;

		public static WorkManager GetInstance (Context context)
		{
			return instance ??= new LocalWorkManager (context);
		}

		public abstract void Enqueue (WorkRequest request);

		public abstract void CancelAllWorkByTag (string tag);

		public abstract IListenableFuture GetWorkInfosByTag (string tag);

		sealed class LocalWorkManager : WorkManager
		{
			readonly Context context;
			readonly List<(WorkInfo info, CancellationTokenSource cancel)> works = new List<(WorkInfo, CancellationTokenSource)> ();

			public LocalWorkManager (Context context)
			{
				this.context = context;
			}

			public override void Enqueue (WorkRequest request)
			{
				var info = new WorkInfo (request.Tags);
				var cancel = new CancellationTokenSource ();
				lock (works)
					works.Add ((info, cancel));
				Task.Run (async () => {
					try {
						await Task.Delay (request.InitialDelay > TimeSpan.Zero ? request.InitialDelay : TimeSpan.Zero, cancel.Token);
					} catch (OperationCanceledException) {
						return;
					}
					lock (works) {
						if (cancel.IsCancellationRequested)
							return;
						info.SetState (WorkInfo.State.Running);
					}
					try {
						var worker = (ListenableWorker) Activator.CreateInstance (request.WorkerClass.ManagedType!, context, new WorkerParameters (request.InputData))!;
						var result = worker.StartWork ();
						info.SetState (result.IsSuccess ? WorkInfo.State.Succeeded : WorkInfo.State.Failed);
					} catch (Exception) {
						info.SetState (WorkInfo.State.Failed);
					}
				});
			}

			public override void CancelAllWorkByTag (string tag)
			{
				lock (works)
					foreach (var (info, cancel) in works.Where (w => w.info.Tags.Contains (tag))) {
						if (info.GetState () == WorkInfo.State.Enqueued) {
							info.SetState (WorkInfo.State.Cancelled);
							cancel.Cancel ();
						}
					}
			}

			public override IListenableFuture GetWorkInfosByTag (string tag)
			{
				lock (works)
					return new DoneFuture (new Android.Runtime.JavaList (works.Where (w => w.info.Tags.Contains (tag)).Select (w => w.info).ToList ()));
			}
		}

		sealed class DoneFuture : Java.Lang.Object, IListenableFuture
		{
			readonly Java.Lang.Object result;

			public DoneFuture (Java.Lang.Object result)
			{
				this.result = result;
			}

			public Java.Lang.Object? Get () => result;
		}
	}
}
