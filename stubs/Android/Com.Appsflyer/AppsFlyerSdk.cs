// Stand-in for the AppsFlyer Android SDK's com.appsflyer.AppsFlyerLib, the Java class that the
// binding library 001_Com calls through JNI (JniPeerMembers hands its calls here). init and
// registerConversionListener keep the app's conversion listener; the first start of the app's
// process hands the listener the install's conversion data, on the main thread, as the SDK does
// once its servers have attributed the install: is_first_launch (true on the first launch after
// the install) and af_status, with the parameters of the link the app was installed from
// (InstallLink, which the host's --install-link option sets) when there is one. The SDK counts
// the launches in its preferences; this stand-in in the file shared_prefs/appsflyer-data beside
// the app's files folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer
{
	public static class AppsFlyerSdk
	{
		internal const string ClassName = "com/appsflyer/AppsFlyerLib";

		static Java.Lang.Object? listener;
		static bool started;

		/// <summary>
		/// The link the app was installed from (the app link the user opened before installing),
		/// or null for an install from the store alone.
		/// </summary>
		public static string? InstallLink { get; set; }

		internal static unsafe void Call (string encodedMember, JniArgumentValue* parameters)
		{
			switch (encodedMember.Substring (0, encodedMember.IndexOf ('.'))) {
			case "init":
			case "registerConversionListener":
				listener = Java.Lang.Object.GetObject<Java.Lang.Object> (parameters [1].ObjectHandle, JniHandleOwnership.DoNotTransfer) ?? listener;
				break;
			case "start" when !started:
				started = true;
				var data = ConversionData (CountLaunch () == 1);
				var target = listener;
				(Application.MainThread ?? new SynchronizationContext ()).Post (_ => OnConversionDataSuccess (target, data), null);
				break;
			}
		}

		static Dictionary<string, Java.Lang.Object?> ConversionData (bool firstLaunch)
		{
			var data = new Dictionary<string, Java.Lang.Object?> {
				["is_first_launch"] = new Java.Lang.Boolean (firstLaunch),
				["af_status"] = InstallLink == null ? "Organic" : "Non-organic",
			};
			if (InstallLink != null) {
				foreach (var pair in new Uri (InstallLink).Query.TrimStart ('?').Split ('&', StringSplitOptions.RemoveEmptyEntries)) {
					var parts = pair.Split ('=', 2);
					data [Uri.UnescapeDataString (parts [0])] = Uri.UnescapeDataString (parts.Length == 2 ? parts [1] : "");
				}
			}
			return data;
		}

		/// <summary>
		/// Calls the listener's Java method onConversionDataSuccess: the managed method registered
		/// under that name.
		/// </summary>
		static void OnConversionDataSuccess (Java.Lang.Object? target, Dictionary<string, Java.Lang.Object?> data)
		{
			var method = target?.GetType ().GetInterfaces ().SelectMany (i => i.GetMethods ())
				.FirstOrDefault (m => m.GetCustomAttribute<RegisterAttribute> ()?.Name == "onConversionDataSuccess");
			method?.Invoke (target, new object [] { data });
		}

		/// <summary>
		/// Counts this launch; 1 for the first launch after the install.
		/// </summary>
		static int CountLaunch ()
		{
			var path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Personal), "..", "shared_prefs", "appsflyer-data");
			var count = File.Exists (path) && int.TryParse (File.ReadAllText (path), out var launches) ? launches + 1 : 1;
			Directory.CreateDirectory (Path.GetDirectoryName (path)!);
			File.WriteAllText (path, count.ToString ());
			return count;
		}
	}
}
