/*
 * Android side of the app's notification service. It requests the notification permission, reads
 * the advertising id, reports the app's notification setting and opens the app's settings screen.
 * Enable builds push tags and passes them to UpdateHub, which unregisters and then re-registers
 * the saved device token with the Azure notification hub on a background task; Disable only
 * unregisters. Several interface members do nothing or return null on this platform.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Firebase.Messaging;
using Google.Ads.Identifier;
using IO.Calmerex.Android.Notifications;
using Newtonsoft.Json;
using ParentsApp.Models;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Notification;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using WindowsAzure.Messaging;

namespace ParentsApp.Droid.Services
{
    /// <summary>
    /// 通知サービス
    /// </summary>
    public class NotificationService : FirebaseMessagingService, INotificationService
    {
        static readonly int Id;

        public NotificationService()
        {
            
        }
        
        public async Task RequirePushPermissionForiOSAsync(bool isUpdateCalmerex)
        {
            await Task.CompletedTask;
        }

        public void RequirePushPermissionForAndroid()
        {
            // The runtime notification permission exists from API level 33; below it, nothing is
            // requested.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 33)
            {
                // The request returns at once, and the user's answer arrives later through the
                // activity's permission result, not here.
                AndroidX.Core.App.ActivityCompat.RequestPermissions(MainActivity.context, new string[] { Android.Manifest.Permission.PostNotifications }, ParentsApp.Common.Const.PERMISSION_REQUEST_CODE_POST_NOTIFICATIONS);
                // Searches the navigation stack for the start-up view and, if found, sets its view
                // model's IsPushBackGround to false. If no such view is found, the method just
                // returns.
                var stackPage = Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.NavigationStack;
                if (stackPage.Count >= 1)
                {
                    ParentsApp.Views.StartUpView startUpView = null;
                    foreach (var item in stackPage)
                    {
                        if (item is ParentsApp.Views.StartUpView)
                        {
                            startUpView = item as ParentsApp.Views.StartUpView;
                            break;
                        }
                    }

                    if (startUpView is null)
                    {
                        return;
                    }

                    if (startUpView.BindingContext is ParentsApp.ViewModels.StartUpViewModel)
                    {
                        (startUpView.BindingContext as ParentsApp.ViewModels.StartUpViewModel).IsPushBackGround = false;
                    }
                }

            }
        }
        
        public async Task<string> RequireTrackingAuthorizationForiOSAsync(bool isWaitingActivationApp)
        {
            return await Task.FromResult((string)null);
        }

        public string GetMDIDForAndroid()
        {
            try
            {
                var adInfo = AdvertisingIdClient.GetAdvertisingIdInfo(Android.App.Application.Context);
                // The id is returned only when the user has not limited ad tracking; any exception
                // while reading it gives null.
                if (!adInfo.IsLimitAdTrackingEnabled && adInfo?.Id != null)
                {
                    return adInfo.Id;
                }
            }
            catch { }

            return null;
        }

        public bool CheckDisplayablePushDialog()
        {
            // CheckSelfPermission returns 0 when the permission is granted, so granted gives false
            // (no dialog needed) and anything else gives true.
            if ((int)AndroidX.Core.Content.ContextCompat.CheckSelfPermission(Android.App.Application.Context, Android.Manifest.Permission.PostNotifications) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Push通知トークンを更新する
        /// </summary>
        public void RefreshDeviceToken()
        {
        }

        public void On(string title, string body)
        {
        }

        public void Off()
        {
            var manager = NotificationManager.FromContext(this);
            manager.Cancel(Id);
        }

        public void UpdateHub(string[] tags)
        {
            // A new hub client is built from the app configuration on every call.
            var hub = new NotificationHub(App.AppConfigs.NotificationHubName, App.AppConfigs.NotificationHubListenConnectionString, Android.App.Application.Context);

            // サーバに登録を依頼して、AzureHubsにデバイスを登録する

            var settingsService = ViewModelLocator.Resolve<ISettingsService>();

            // Nothing is registered until a device token has been saved in settings.
            var token = settingsService.AuthDeviceToken;
            if (!string.IsNullOrEmpty(token))
            {
                Task.Run(() =>
                {
                    try
                    {
                        //Unregisterしてから登録しないとエラーになる。
                        hub.Unregister();
                    }
                    catch (NotificationHubResourceNotFoundException ex)
                    {
                        // A not-found error on unregister is logged and registration still goes
                        // ahead; any other unregister error is logged and stops the task.
                        DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
                    }
                    catch (Exception ex)
                    {
                        DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
                        return;
                    }

                    try
                    {
                        // Registers the saved token with the given tags; a failure is only logged.
                        hub.Register(token, tags);
                    }
                    catch (Exception ex)
                    {
                        DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
                        return;
                    }
                });              
            }
        }

        public void Enable()
        {
            Task.Run(async () =>
            {
                // Tag creation runs on a thread-pool task, so Enable returns before the hub is
                // updated.
                var tags = await ParentsApp.Common.NotificationUtil.CreatePushTags();
                UpdateHub(tags);
            });
        }

        public void Disable()
        {
            var hub = new NotificationHub(App.AppConfigs.NotificationHubName, App.AppConfigs.NotificationHubListenConnectionString, Android.App.Application.Context);

            var settingsService = ViewModelLocator.Resolve<ISettingsService>();
            // Without a saved token, there is no registration to remove.
            if (!string.IsNullOrEmpty(settingsService.AuthDeviceToken))
            {
                try
                {
                    hub.Unregister();
                }
                catch (Exception ex)
                {
                    DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
                }
            }
        }

        public void ClearBadge()
        {
        }

        /// <summary>
        /// アプリ設定状態を取得する
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsEnabled()
        {
            // There is no await, so the result is produced synchronously; the manager wrapper is
            // disposed after the read.
            using (var notificationManager = (NotificationManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.NotificationService))
            {
                return notificationManager.AreNotificationsEnabled();
            }
        }

        /// <summary>
        /// OS設定画面を開く
        /// </summary>
        public void OpenOsSettingApp()
        {
            // Opens the system settings page for this app.
            AppInfo.ShowSettingsUI();
        }

        private Android.Graphics.Bitmap GetImageBitmapFromUrl(string url)
        {
            Android.Graphics.Bitmap imageBitmap = null;

            // Downloads the whole image synchronously, blocking the calling thread. A null or
            // empty response gives a null bitmap.
            using (var webClient = new WebClient())
            {
                var imageBytes = webClient.DownloadData(url);
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    imageBitmap = Android.Graphics.BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                }
            }

            return imageBitmap;
        }
    }
}
