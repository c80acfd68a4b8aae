// Stand-in for Mono.Android's Android.App.ApplicationAttribute: marks the app's Application class
// for the generated manifest.
using System;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ApplicationAttribute : Attribute
	{
	}
}
