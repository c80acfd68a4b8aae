// Stand-in for Mono.Android's Android.Content.Intent: an Android intent, with its action, data URI,
// categories, target activity, flags and extras (kept in a Bundle). ToString prints it as Android does.
using System;
using System.Collections.Generic;
using System.Text;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";

		Type? activity_type;
		ActivityFlags flags;
		readonly List<string> categories = new List<string> ();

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

		public Intent (Context packageContext, Java.Lang.Class cls)
		{
			activity_type = cls.ManagedType;
		}

		protected Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public string? Action { get; set; }

		public Android.Net.Uri? Data { get; private set; }

		public string? DataString => Data?.ToString ();

		public ActivityFlags Flags => flags;

		public ICollection<string> Categories => categories;

		internal Type? ActivityType => activity_type;

		public Bundle? Extras { get; private set; }

		public Intent SetAction (string? action)
		{
			Action = action;
			return this;
		}

		public Intent SetData (Android.Net.Uri? data)
		{
			Data = data;
			return this;
		}

		public Intent AddCategory (string category)
		{
			categories.Add (category);
			return this;
		}

		public bool HasCategory (string category)
		{
			return categories.Contains (category);
		}

		public string? GetStringExtra (string name)
		{
			return Extras?.GetString (name);
		}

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
			if (categories.Count > 0)
				text.Append (" cat=[").Append (string.Join (",", categories)).Append (']');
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
