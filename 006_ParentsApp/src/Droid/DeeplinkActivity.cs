/*
 * Receives https app-link view intents whose path starts with /app/ and hands them to
 * MainActivity, then finishes itself without showing anything. If a MainActivity instance exists
 * and is not destroyed, the intent is left in MainActivity.cushionIntent for that instance to
 * take; otherwise a fresh view intent carrying the same URI starts MainActivity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;

namespace ParentsApp.Droid
{
    [Activity(Label = "@string/app_name", Icon = "@mipmap/ic_launcher", Theme = "@style/SplashTheme", Exported = true,
                 Name = "jp.co.zenvilia.ParentsApp.DeeplinkActivity", ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
                DataScheme = "https",
                DataHost = "app-links.example",
                DataPathPrefix = "/app/",
                AutoVerify = true,
                Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable })]
    /// <summary>
    /// スーパーApp(forparents)用のDeeplinkクラス
    /// </summary>
    public class DeeplinkActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MainActivity mainActivity = MainActivity.context;
            // A null context or one in the Destroyed state means no live MainActivity can pick up
            // a stored intent, so a new launch is needed.
            if ((mainActivity != null) &&
                (mainActivity.Lifecycle.CurrentState != AndroidX.Lifecycle.Lifecycle.State.Destroyed))
            {
                MainActivity.cushionIntent = this.Intent;//バックグラウンド起動等でまだMainActivity起動待ちの場合
            }
            else
            {
                var activity = Java.Lang.Class.FromType(typeof(MainActivity));
                var intent = new Intent(this, activity);
                intent.SetAction(Android.Content.Intent.ActionView);
                // SingleTop lets a MainActivity already at the top of the task receive the intent
                // through OnNewIntent instead of being created again.
                intent.SetFlags(ActivityFlags.SingleTop);
                intent.SetData(Android.Net.Uri.Parse(Intent.DataString));
                StartActivity(intent);
            }
            // Both branches end here, so this activity never stays on the back stack.
            Finish();
        }

        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
        }
    }
}
