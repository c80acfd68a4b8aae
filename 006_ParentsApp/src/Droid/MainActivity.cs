using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Core.App;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Content.Res;
using Android.Gms.Common;
using Java.Lang;
using Firebase.Analytics;
using IO.Calmerex.Android;
using IO.Calmerex.Android.Core.Config;
using IO.Calmerex.Android.Tracking;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using ParentsApp.Common;
using ParentsApp.Views.Base;
using Tealium;
using ParentsApp.Droid.Services;
using ParentsApp.Droid.Services.DownloadListener;
using ParentsApp.Droid.Services.LocalPush;
using ParentsApp.Helpers;
using ParentsApp.Models.Payloads;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.NotificationHandle;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;
using Com.Appsflyer;
using AndroidX.Core.Content;
using ParentsApp.Droid.Services.Analytics;
using Microsoft.Maui.Controls;
using ParentsApp.Services.Analytics;
using Android.Runtime;
using Firebase;
using Firebase.Crashlytics;
using static Microsoft.Maui.ApplicationModel.Permissions;
using ParentsApp.Services.AppEssential;
using ParentsApp.Models;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Models.Messenger;

namespace ParentsApp.Droid
{
    [Activity(
        Label = "@string/app_name",
        Icon = "@mipmap/ic_launcher",
        Theme = "@style/SplashTheme",
        LaunchMode = LaunchMode.SingleTop,
        MainLauncher = true,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : MauiAppCompatActivity
    {
        public static MainActivity context;
        public static Intent cushionIntent;
        public static KeyboardLayoutListener keyboardListener;
        private AppsFlyerConversionDelegate conversionDelegate;
        public bool IsPausing {get; private set;}
        private readonly string trackingName = "1.1.0_splash";
        private Queue<Action> resumeActionQueue = new Queue<Action>();
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            var message = AndroidManifestUtils.OnRequestPermissionsResultProcess(requestCode, permissions, grantResults);
            if (!string.IsNullOrEmpty(message))
            {
                ShowPermissionAlertDialog(message);
            }
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {               
            context = this;
            Window.RequestFeature(WindowFeatures.ActionBar);
            SetTheme(Resource.Style.MainTheme);
            base.OnCreate(savedInstanceState);
            CheckForAppLink(Intent);

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Task.Delay(10);
                OnCreateCallLater(savedInstanceState);
            });
        }

        protected void OnCreateCallLater(Android.OS.Bundle savedInstanceState)
        {
            try
            {
                conversionDelegate = new AppsFlyerConversionDelegate();
                AppsFlyerLib.Instance.Init(App.AppConfigs.AppsFlyerKey, conversionDelegate, Application);
                AppsFlyerLib.Instance.RegisterConversionListener(this, conversionDelegate);
                AppsFlyerLib.Instance.Start(this, App.AppConfigs.AppsFlyerKey);
            }
            catch (System.Exception)
            {

            }
            ExampleApp.Droid.TealiumHelper.GetTealium(Application).Track(new TealiumView(trackingName));
            CalmerexApp.Setup(this, App.AppConfigs.CalmerexAppId, null);
            IO.Calmerex.Android.Tracking.Tracker.View(trackingName);
            FirebaseAnalyticsSingleton.GetInstance.Analytics = FirebaseAnalytics.GetInstance(context);
            FirebaseAnalyticsSingleton.GetInstance.Activity = context;
            CreateNotificationChannel();
            if (this.Intent?.Extras != null)
            {
                CreateNotificationFromIntent(Intent);
            }
            InitializeCrashlytics();
            var viewTreeObserver = KeyboardLayoutListener.GetViewTreeObserver(this);
            if (viewTreeObserver != null)
            {
                var prev = keyboardListener;
                if (prev != null)
                {
                    viewTreeObserver.RemoveOnGlobalLayoutListener(prev);
                    keyboardListener = null;
                }
                keyboardListener = new KeyboardLayoutListener(this);
                viewTreeObserver.AddOnGlobalLayoutListener(keyboardListener);
            }
        }

        protected override void AttachBaseContext(Context @base)
        {
            var configuration = new Configuration();
            configuration.SetToDefaults();
            configuration.FontScale = 1;
            var createConfigurationContext = @base.CreateConfigurationContext(configuration);
            base.AttachBaseContext(createConfigurationContext);
        }

        protected override void OnResume()
        {
            IsPausing = false;
            base.OnResume();
            while (resumeActionQueue.Count > 0)
            {
                resumeActionQueue.Dequeue().Invoke();
            }
        }      

        protected override void OnPostResume()
        {
            base.OnPostResume();
            if (cushionIntent != null)
            {
                CheckForAppLink(cushionIntent);
                cushionIntent = null;
            }   
        }

        protected override void OnPause()
        {
            IsPausing = true;
            base.OnPause();
        }       

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (context == this)
            {
                context = null;
            }
        }

        public override void OnBackPressed()
        {
            // バックキー対応
            if (Microsoft.Maui.Controls.Application.Current.MainPage is CustomNavigationView navigationView)
            {
                var modalStack = navigationView.Navigation.ModalStack;
                if (modalStack.Count > 0 &&
                    !(modalStack.Last() is MaintenanceView)) // メンテモーダルスタックでの バックキーを禁止
                {
                    _ = navigationView.Navigation.PopModalAsync(true);
                    return;                     
                }

                MoveTaskToBack(true);
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            var mauiSettings = ViewModelLocator.Resolve<ISettingsService>();
            if (mauiSettings != null && mauiSettings.IsMauiMigrateFailed)
            {
                return;
            }
            CreateNotificationFromIntent(intent);
            base.OnNewIntent(intent);
            CheckForAppLink(intent);
        }

        protected void CheckStorageAccessPermission()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.Q)
            {
                if (CheckPermission())
                {
                    // can proceed
                    return;
                }
                else
                {
                    RequestPermission();
                    return;
                }
            }
        }

        public void AddResumeActionQueue(Action action)
        {
            this.resumeActionQueue.Enqueue(action);
        }
        private void CreateNotificationFromIntent(Intent intent)
        {
            var appService = ViewModelLocator.Resolve<IAppEssentialService>();
            if (appService.GetMaintenanceStatus())
            {
                return;
            }
            var mauiSettings = ViewModelLocator.Resolve<ISettingsService>();
            if (mauiSettings.IsMauiMigrateFailed)
            {
                return;
            }
            AccountUtil.ClearBrarerenSessionIfNeeded();
            AccountUtil.UpdateStateTermsIfNeeded();
            if (intent.GetStringExtra(LocalPushConst.PARAM_NOTIFICATION_TYPE_KEY) == LocalPushConst.PARAM_NOTIFICATION_TYPE_VALUE)
            {
                var printStatusNotificationService = new PrintManageNotificationService(intent);
                printStatusNotificationService.HandlePrintDetailAsync();
                return;
            }
            var payloadObject = ToPayloadModel(intent);
            var from = intent?.GetStringExtra("app_from");
            BaseNotificationHandleService notificationService = payloadObject?.Page switch
            {
                "NewsDetail" => new NewsDetailNotificationHandleService(payloadObject, from),
                "CommunityDaytimeReply" => new CommunityQuestionDetailNotificationHandleService(payloadObject, from),
                "CommunityNightReply"
                or "CommunityHeartReply" => new NewsNotificationHandleService(payloadObject, from),
                "Learning" => new LearningNotificationHandleService(payloadObject, from),
                "ConnectionTalk" => new ConnectionTalkNotificationHandleService(payloadObject, from),
                _ => new BaseNotificationHandleService(payloadObject, from)
            };
            if (notificationService.IsNavigateToPage())
            {
                if (RequestedOrientation != ScreenOrientation.Portrait)
                {
                    RequestedOrientation = ScreenOrientation.Portrait;
                }
                if (string.IsNullOrEmpty(payloadObject?.Applink))
                {
                    notificationService.NavigateToPage(false);
                }
            }
        }

        private PayloadModel ToPayloadModel(Intent intent)
        {
            var json = intent?.GetStringExtra("to");
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            var payloadModel = JsonHelper.DeserializeFromJson<PayloadModel>(json);
            payloadModel.Body = intent.GetStringExtra("body");
            payloadModel.Type = string.IsNullOrEmpty(intent?.GetStringExtra("image_url")) ? PushType.Text : PushType.Image;
            return payloadModel;
        }

        private bool IsPlayServiceAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                bool is_error = GoogleApiAvailability.Instance.IsUserResolvableError((resultCode));
                return false;
            }
            else
            {
                return true;
            }
        }

        private void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                string ChannelId = App.AppConfigs.NotificationHubName;//channel id can be given here  
                string description = string.Empty;
                var channel = new NotificationChannel(ChannelId, ChannelId, NotificationImportance.Default)
                {
                    Description = description
                };
                var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                notificationManager.CreateNotificationChannel(channel);
            }
        }

        private void ShowPermissionAlertDialog(string message)
        {
            DialogMessage alertMessage = new DialogMessage(message);
            var builder = new AlertDialog.Builder(this);
            builder.SetMessage(alertMessage.Message)
                .SetPositiveButton("OK", (s, a) =>
                {

                });
            var alert = builder.Create();
            alert.Show();
        }
        private bool CheckPermission()
        {
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) == (int)Android.Content.PM.Permission.Granted)
            {
                // can proceed
                return true;
            }
            else
            {
                // request permission
                return false;
            }
        }
        private void RequestPermission()
        {
            int REQUEST_CODE = 1;
            ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.WriteExternalStorage }, REQUEST_CODE);
        }
        //Firebaice Crashlytics
        private void InitializeCrashlytics()
        {
            FirebaseApp.InitializeApp(this);
            //回収できない例外に対する処理
            AndroidEnvironment.UnhandledExceptionRaiser += (s, e) =>
            {
                FirebaseCrashlytics.Instance.RecordException(
                    Java.Lang.Throwable.FromException(e.Exception));
                e.Handled = true;
            };
            //dispatcher以外から起動した一部回収できない例外に対する処理
            AppDomain.CurrentDomain.UnhandledException += (_, e) =>
            {
                var exception = new System.Exception("Global Exception Handler...");
                Microsoft.Maui.Controls.DependencyService.Resolve<ICrashlyticsService>()
                    ?.RecordException(exception, " : Exception To String..." + e.ExceptionObject.ToString());
            };

            TaskScheduler.UnobservedTaskException += (_, e) =>
            {
                var exception = new System.Exception("Global UnobservedTask Exception Handler...");
                Microsoft.Maui.Controls.DependencyService.Resolve<ICrashlyticsService>()
                    ?.RecordException(exception, " : Exception To String..." + e.Exception.ToString());
            };
        }

        private void CheckForAppLink(Intent? intent)
        {
            if (intent == null)
            {
                return;
            }
            var action = intent.Action; // Actionを取得

            //AppLinkに入ってきた場合
            var strLink = intent.DataString;
            if (Intent.ActionView != action || string.IsNullOrWhiteSpace(strLink))
            {                      
                 return;
            }
            var app = Microsoft.Maui.Controls.Application.Current;
            if (app == null)
            {
                return;
            }
            Task.Run(() =>
            {
                var tmpUri = new Uri(strLink);
                app.SendOnAppLinkRequestReceived(new Uri(strLink));
            });
        }
        public static bool IsFirstPermissionAlert = true;
    }
}
