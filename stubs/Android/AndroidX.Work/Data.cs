// Stand-in for AndroidX.Work.Data (Xamarin.AndroidX.Work.Runtime): the key-value input of a work.
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/Data", DoNotGenerateAcw = true)]
	public sealed class Data : Java.Lang.Object
	{
		readonly Dictionary<string, object?> values;

		Data (Dictionary<string, object?> values)
		{
			this.values = values;
		}

		public int GetInt (string key, int defaultValue)
		{
			return values.TryGetValue (key, out var value) && value is int number ? number : defaultValue;
		}

		public string? GetString (string key)
		{
			return values.TryGetValue (key, out var value) ? value as string : null;
		}

		[Register ("androidx/work/Data$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : Java.Lang.Object
		{
			readonly Dictionary<string, object?> values = new Dictionary<string, object?> ();

			public Builder PutInt (string key, int value)
			{
				values [key] = value;
				return this;
			}

			public Builder PutString (string key, string? value)
			{
				values [key] = value;
				return this;
			}

			public Data Build () => new Data (new Dictionary<string, object?> (values));
		}
	}
}
