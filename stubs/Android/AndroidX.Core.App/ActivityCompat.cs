// Stand-in for AndroidX.Core.App.ActivityCompat (Xamarin.AndroidX.Core): asks the user for
// permissions. The user of this stand-in allows every request: the permissions are granted and the
// activity, when one is named, gets the result in OnRequestPermissionsResult. So none is ever refused.
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/ActivityCompat", DoNotGenerateAcw = true)]
	public class ActivityCompat : Java.Lang.Object
	{
		public static void RequestPermissions (Activity? activity, string [] permissions, int requestCode)
		{
			foreach (var permission in permissions)
				Context.GrantPermission (permission);
			activity?.OnRequestPermissionsResult (requestCode, permissions, permissions.Select (p => Permission.Granted).ToArray ());
		}

		public static bool ShouldShowRequestPermissionRationale (Activity? activity, string permission)
		{
			return false;
		}
	}
}
