// Stand-in for Mono.Android's Android.App.AlertDialog: a native dialog over the activity. Shown on
// this stand-in by writing "[dialog] message" to standard output; nobody answers it.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Java.Lang.Object
	{
		readonly string? message;

		AlertDialog (string? message)
		{
			this.message = message;
		}

		public void Show ()
		{
			Console.WriteLine ($"[dialog] {message}");
		}

		[Register ("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			string? message;

			public Builder (Context context)
			{
			}

			public Builder SetMessage (string? message)
			{
				this.message = message;
				return this;
			}

			public Builder SetPositiveButton (string? text, EventHandler<DialogClickEventArgs>? handler)
			{
				return this;
			}

			public AlertDialog Create () => new AlertDialog (message);
		}
	}
}
