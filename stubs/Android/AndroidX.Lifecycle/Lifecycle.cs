// Stand-in for AndroidX.Lifecycle.Lifecycle (Xamarin.AndroidX.Lifecycle.Common): the lifecycle of
// an activity, read from the activity's state.
using Android.Runtime;

namespace AndroidX.Lifecycle
{
	[Register ("androidx/lifecycle/Lifecycle", DoNotGenerateAcw = true)]
	public class Lifecycle : Java.Lang.Object
	{
		readonly Android.App.Activity owner;

		internal Lifecycle (Android.App.Activity owner)
		{
			this.owner = owner;
		}

		public State CurrentState => owner.State switch {
			"DESTROYED" => State.Destroyed,
			"CREATED" => State.Created,
			"STARTED" => State.Started,
			"RESUMED" => State.Resumed,
			_ => State.Initialized,
		};

		[Register ("androidx/lifecycle/Lifecycle$State", DoNotGenerateAcw = true)]
		public sealed class State : Java.Lang.Object
		{
			readonly string name;

			State (string name)
			{
				this.name = name;
			}

			public static State Destroyed { get; } = new State ("DESTROYED");

			public static State Initialized { get; } = new State ("INITIALIZED");

			public static State Created { get; } = new State ("CREATED");

			public static State Started { get; } = new State ("STARTED");

			public static State Resumed { get; } = new State ("RESUMED");

			public override string ToString () => name;
		}
	}
}
