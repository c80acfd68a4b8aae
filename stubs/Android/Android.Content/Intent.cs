// Stand-in for Mono.Android's Android.Content.Intent: an Android intent, with its action, data URI,
// target activity, flags and extras (kept in a Bundle). ToString prints it as Android does.
using System;
using System.Text;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public const string ActionDial = "android.intent.action.DIAL";

		Type? activity_type;
		ActivityFlags flags;

		public Intent (string? action)
		{
			Action = action;
		}

		public Intent (string? action, Android.Net.Uri? uri) : this (action)
		{
			Data = uri;
		}

		public Intent (Context packageContext, Type type)
		{
			activity_type = type;
		}

		protected Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public string? Action { get; set; }

		public Android.Net.Uri? Data { get; }

		public Bundle? Extras { get; private set; }

		public Intent PutExtra (string name, string? value)
		{
			(Extras ??= new Bundle ()).PutString (name, value);
			return this;
		}

		public Intent PutExtra (string name, int value)
		{
			(Extras ??= new Bundle ()).PutInt (name, value);
			return this;
		}

		public int GetIntExtra (string name, int defaultValue)
		{
			return Extras == null ? defaultValue : Extras.GetInt (name, defaultValue);
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			this.flags = flags;
			return this;
		}

		public override string ToString ()
		{
			var text = new StringBuilder ("Intent {");
			if (Action != null)
				text.Append (" act=").Append (Action);
			if (Data != null)
				text.Append (" dat=").Append (Data);
			if (flags != 0)
				text.Append (" flg=0x").Append (((int) flags).ToString ("x"));
			if (activity_type != null)
				text.Append (" cmp=").Append (activity_type.FullName);
			if (Extras != null)
				text.Append (" (has extras)");
			return text.Append (" }").ToString ();
		}
	}
}
