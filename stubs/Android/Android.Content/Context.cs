// Stand-in for Mono.Android's Android.Content.Context: an Android context. This stand-in is one
// device: the system services, the permissions this app holds (none until RequestPermissions grants
// them) and the activities it starts: the app's own go to its task (Activity), the others come in
// front of it and are printed to standard output as "[activity] intent", or "[browser] url" for a
// web page, which the device's browser views.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";
		public const string DownloadService = "download";

		static readonly HashSet<string> granted_permissions = new HashSet<string> ();
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object> ();
		static ContentResolver? content_resolver;

		protected Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual ContentResolver? ContentResolver => content_resolver ??= new ContentResolver ();

		public virtual Java.Lang.Object? GetSystemService (string name)
		{
			lock (services) {
				if (!services.TryGetValue (name, out var service)) {
					service = name switch {
						NotificationService => new NotificationManager (),
						DownloadService => new DownloadManager (),
						_ => null,
					};
					if (service != null)
						services [name] = service;
				}
				return service;
			}
		}

		public virtual Permission CheckSelfPermission (string permission)
		{
			lock (granted_permissions)
				return granted_permissions.Contains (permission) ? Permission.Granted : Permission.Denied;
		}

		/// <summary>
		/// The user of this stand-in answers a permission request by allowing it.
		/// </summary>
		internal static void GrantPermission (string permission)
		{
			lock (granted_permissions)
				granted_permissions.Add (permission);
		}

		public virtual void StartActivity (Intent intent)
		{
			if (Activity.Start (intent))
				return;
			var web = intent.Action == Intent.ActionView && (intent.DataString?.StartsWith ("http://") == true || intent.DataString?.StartsWith ("https://") == true);
			Console.WriteLine (web ? $"[browser] {intent.DataString}" : $"[activity] {intent}");
			Activity.StartOtherApp ();
		}

		/// <summary>
		/// A context whose resources follow the configuration; this stand-in has no resources, so
		/// it is a plain wrapper of this context.
		/// </summary>
		public virtual Context CreateConfigurationContext (Android.Content.Res.Configuration overrideConfiguration)
		{
			return new ContextWrapper (this);
		}
	}
}
