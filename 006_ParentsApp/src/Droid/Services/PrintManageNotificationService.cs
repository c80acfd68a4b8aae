/*
 * Handles a tap on a local print notification. The constructor keeps the tapping intent and
 * resolves the auth and navigation services. HandlePrintDetailAsync reads the notification id from
 * the intent, clears that notification and navigates to the print detail. When manual sign-in is
 * required or auto login is off, it instead saves the payload on the navigation service and sends
 * the user to the sign-in view, unless that view is already current. An exception leads to the
 * navigation service's fail-safe navigation.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using ParentsApp.Services.Navigation;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Payloads;
using ParentsApp.Common;
using ParentsApp.Services.Settings;
using ParentsApp.Views;
using ParentsApp.Services.Auth;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels;
using ParentsApp.Droid.Services.LocalPush;

namespace ParentsApp.Droid.Services
{
    /// <summary>
    /// 印刷管理モジュール連携用のプッシュ通知処理
    /// </summary>
    public class PrintManageNotificationService
    {
        private readonly IAuthService authService;
        private readonly INavigationService navigationService;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintManageNotificationService(Intent intent)
        {
            authService = ViewModelLocator.Resolve<IAuthService>();
            navigationService = ViewModelLocator.Resolve<INavigationService>();

            Payload = intent;
        }

        /// <summary>
        /// インテント情報を取得する
        /// </summary>
        public Intent Payload { get; }

        /// <summary>
        /// プッシュ通知Payload情報を取得する
        /// </summary>
        public PayloadModel DataPayload { get; set; }

        /// <summary>
        ///　印刷管理遷移時の処理
        /// </summary>
        public async Task HandlePrintDetailAsync()
        {
            try
            {
                // Read before any navigation; its Id is later passed to the print detail page.
                var loginInfo = authService.PopSessionKey(true);
                // LocalPushUtils put this id into the intent; a missing extra gives 0.
                int notificationID = this.Payload.GetIntExtra(ParentsApp.Droid.Services.LocalPush.LocalPushConst.PARAM_NOTIFICATION_ID, 0);
                // ClearNotification creates the channel first, so its manager exists and the
                // tapped notification is removed on API level 26 and later.
                ParentsApp.Droid.Services.LocalPush.LocalPushUtils.ClearNotification(notificationID);
                // The id travels as a string in the saved payload; 7 becomes "7".
                var navigationPrintdata = new ParentsApp.Models.Payloads.NavigationPrintData() { Id = notificationID.ToString() };
                PayloadPrintModel payloadPrintModel = new PayloadPrintModel() { NavigationData = navigationPrintdata };

                // The decision runs on a thread-pool task and is awaited, so exceptions thrown in
                // it reach the catch below; exceptions inside the main-thread callbacks do not.
                await Task.Run(async () =>
                {
                    // Auto login is read from settings on each call.
                    var isAutoLogin = ViewModelLocator.Resolve<ParentsApp.Services.Settings.ISettingsService>().IsAutoLogin;
                    // 自動ログインがOFFか、なし画面に遷移する場合はプッシュ通知を一時保存＋ログインvm/naviで消化する
                    if (await this.authService.requiredManualSignedIn() || !isAutoLogin)
                    {
                        navigationService.SavedPrintPayload = payloadPrintModel;
                        var view = Microsoft.Maui.Controls.Application.Current.MainPage;
                        // Only when the main page is a CustomNavigationView does the code go to
                        // sign-in; with any other main page it falls through to the print detail
                        // navigation below, even though the payload was saved.
                        if (view is CustomNavigationView)
                        {
                            // ログイン画面またはログイン到達後の画面に遷移中だったらそのまま何もしない
                            if ((view as CustomNavigationView).CurrentPage is SignInView)
                            {
                                return;
                            }

                            else
                            {
                                // Navigation is moved to the main thread because this code runs on
                                // a thread-pool task.
                                MainThread.BeginInvokeOnMainThread(async () =>
                                {
                                    await navigationService.NavigateToAsync<SignInViewModel>();
                                    await this.navigationService.RemoveBackStackAsync();
                                });
                                return;
                            }
                        }
                    }
                    // This does not run after the sign-in navigation is queued; the saved payload
                    // is used after login.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // 連携情報を保存してから最前面に遷移
                        await navigationService.NavigateToPrintDetail(notificationID.ToString(), loginInfo.Id);
                    });
                });
            }
            catch (Exception ex)
            {
                await this.navigationService.FaliSafeNavigatinoAsync();
            }
        }
    }
}
