// Stand-in for AndroidX.Work.OneTimeWorkRequest (Xamarin.AndroidX.Work.Runtime): work that runs once.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Util.Concurrent;

namespace AndroidX.Work
{
	[Register ("androidx/work/OneTimeWorkRequest", DoNotGenerateAcw = true)]
	public sealed class OneTimeWorkRequest : WorkRequest
	{
		OneTimeWorkRequest (Java.Lang.Class workerClass, TimeSpan initialDelay, Data inputData, IReadOnlyCollection<string> tags)
			: base (workerClass, initialDelay, inputData, tags)
		{
		}

		[Register ("androidx/work/OneTimeWorkRequest$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : Java.Lang.Object
		{
			readonly Java.Lang.Class workerClass;
			readonly List<string> tags = new List<string> ();
			TimeSpan initialDelay;
			Data inputData = new Data.Builder ().Build ();

			public Builder (Java.Lang.Class workerClass)
			{
				this.workerClass = workerClass;
			}

			public Builder SetInitialDelay (long duration, TimeUnit timeUnit)
			{
				initialDelay = TimeSpan.FromMilliseconds (timeUnit.ToMillis (duration));
				return this;
			}

			public Builder SetInputData (Data inputData)
			{
				this.inputData = inputData;
				return this;
			}

			public Builder SetConstraints (Constraints constraints)
			{
				return this;
			}

			public Builder AddTag (string tag)
			{
				tags.Add (tag);
				return this;
			}

			public WorkRequest Build ()
			{
				return new OneTimeWorkRequest (workerClass, initialDelay, inputData, tags.ToArray ());
			}
		}
	}
}
