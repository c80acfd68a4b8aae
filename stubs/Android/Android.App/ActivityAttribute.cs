// Stand-in for Mono.Android's Android.App.ActivityAttribute: declares an activity for the generated
// manifest. The activity manager of this stand-in reads MainLauncher and LaunchMode from it.
using System;
using Android.Content.PM;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string? Name { get; set; }

		public string? Label { get; set; }

		public string? Icon { get; set; }

		public string? Theme { get; set; }

		public bool MainLauncher { get; set; }

		public bool Exported { get; set; }

		public LaunchMode LaunchMode { get; set; }

		public ConfigChanges ConfigurationChanges { get; set; }

		public ScreenOrientation ScreenOrientation { get; set; }
	}
}
