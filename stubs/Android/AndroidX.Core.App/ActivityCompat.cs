// Stand-in for AndroidX.Core.App.ActivityCompat (Xamarin.AndroidX.Core): asks the user for
// permissions. The request shows Android's permission dialog ("[dialog]" on standard output) and
// returns. The user of this stand-in reads the dialog for a second and allows every request; the
// answer then comes on the main thread: the permissions are granted and the activity, when one is
// named, gets the result in OnRequestPermissionsResult. So none is ever refused.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/ActivityCompat", DoNotGenerateAcw = true)]
	public class ActivityCompat : Java.Lang.Object
	{
		/// <summary>
		/// The time the user takes to read the permission dialog and tap Allow.
		/// </summary>
		static readonly TimeSpan answer_time = TimeSpan.FromSeconds (1);

		public static void RequestPermissions (Activity? activity, string [] permissions, int requestCode)
		{
			Console.WriteLine ($"[dialog] Allow {string.Join (", ", permissions)}? > Allow");
			var main = Application.MainThread ?? new SynchronizationContext ();
			var answered = DateTime.UtcNow + answer_time;
			void Show (object? state)
			{
				// The dialog stays on the screen, drawn by the main thread, until the user answers.
				if (DateTime.UtcNow < answered) {
					Task.Delay (100).ContinueWith (t => main.Post (Show, null));
					return;
				}
				foreach (var permission in permissions)
					Context.GrantPermission (permission);
				activity?.OnRequestPermissionsResult (requestCode, permissions, permissions.Select (p => Permission.Granted).ToArray ());
			}
			main.Post (Show, null);
		}

		public static bool ShouldShowRequestPermissionRationale (Activity? activity, string permission)
		{
			return false;
		}
	}
}
