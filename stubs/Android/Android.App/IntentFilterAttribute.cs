// Stand-in for Mono.Android's Android.App.IntentFilterAttribute: an intent filter of an activity in
// the generated manifest. An intent matches when the filter has its action and every category it
// names, and its data URI has the filter's scheme, host and path prefix.
using System;
using System.Linq;
using Android.Content;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions)
		{
			Actions = actions;
		}

		public string [] Actions { get; }

		public string []? Categories { get; set; }

		public string? DataScheme { get; set; }

		public string? DataHost { get; set; }

		public string? DataPathPrefix { get; set; }

		public bool AutoVerify { get; set; }

		internal bool Matches (Intent intent)
		{
			if (!Actions.Contains (intent.Action) || intent.Categories.Any (c => Categories == null || !Categories.Contains (c)))
				return false;
			if (!System.Uri.TryCreate (intent.DataString, UriKind.Absolute, out var uri))
				return DataScheme == null;
			return (DataScheme == null || uri.Scheme == DataScheme)
				&& (DataHost == null || string.Equals (uri.Host, DataHost, StringComparison.OrdinalIgnoreCase))
				&& (DataPathPrefix == null || uri.AbsolutePath.StartsWith (DataPathPrefix, StringComparison.Ordinal));
		}
	}
}
