// Stand-in for AndroidX.Work.WorkInfo (Xamarin.AndroidX.Work.Runtime): the state of one enqueued work.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/WorkInfo", DoNotGenerateAcw = true)]
	public sealed class WorkInfo : Java.Lang.Object
	{
		State state = State.Enqueued;

		internal WorkInfo (IReadOnlyCollection<string> tags)
		{
			Tags = tags;
		}

		internal IReadOnlyCollection<string> Tags { get; }

		public State GetState () => state;

		internal void SetState (State value) => state = value;

		[Register ("androidx/work/WorkInfo$State", DoNotGenerateAcw = true)]
		public sealed class State : Java.Lang.Enum
		{
			readonly string name;

			State (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.name = name;
			}

			public static State Enqueued { get; } = new State ("ENQUEUED");
			public static State Running { get; } = new State ("RUNNING");
			public static State Succeeded { get; } = new State ("SUCCEEDED");
			public static State Failed { get; } = new State ("FAILED");
			public static State Cancelled { get; } = new State ("CANCELLED");

			public override string ToString () => name;
		}
	}
}
