// Stand-in for AndroidX.Work.WorkRequest (Xamarin.AndroidX.Work.Runtime): what to run (the worker
// class and its input), when (the initial delay) and under which tags.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/WorkRequest", DoNotGenerateAcw = true)]
	public abstract class WorkRequest : Java.Lang.Object
	{
		internal WorkRequest (Java.Lang.Class workerClass, TimeSpan initialDelay, Data inputData, IReadOnlyCollection<string> tags)
		{
			WorkerClass = workerClass;
			InitialDelay = initialDelay;
			InputData = inputData;
			Tags = tags;
		}

		internal Java.Lang.Class WorkerClass { get; }

		internal TimeSpan InitialDelay { get; }

		internal Data InputData { get; }

		internal IReadOnlyCollection<string> Tags { get; }
	}
}
