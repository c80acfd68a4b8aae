/*
 * Handles a tapped talk push notification by making the home page the root, selecting the child
 * named in the payload and opening the talk web view. As in the board-reply handler, a manual
 * sign-in check runs on a worker thread unless skipped. If the sign-in view is showing, the
 * handler stores the payload on NavigationService.SavedPayload and stops. The main-thread steps
 * run between OpenPopup and ClosePopup in a fixed order: root replacement, child selection, web
 * view launch, then a Tealium event carrying the send date.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ParentsApp.Models.Payloads;
using ParentsApp.Models.Measure;
using Microsoft.Maui.Controls;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Common;
using ParentsApp.ViewModels.Base;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using Microsoft.Maui.ApplicationModel;

namespace ParentsApp.Services.NotificationHandle
{
    /// <summary>
    /// つながるトークプッシュ通知NotificationHandleService
    /// </summary>
    public class ConnectionTalkNotificationHandleService : BaseNotificationHandleService
    {
        /// <summary>
        /// Tealium event name sent after the talk is opened from a push.
        /// </summary>
        private readonly string eventName = "event_push_talk";

        public ConnectionTalkNotificationHandleService(PayloadModel payload, string appFrom) : base(payload, appFrom)
        {
        }

        /// <summary>
        /// 送出元チェックによるリダイレクトと、それに伴うリダイレクト先ページをオーバーライドします。
        /// </summary>
        /// <param name="isSkipManualLogin">LoginPersonalityPagesから呼び出す場合true</param>
        /// <returns></returns>
        public override async Task NavigateToPage(bool isSkipManualLogin)
        {
            try
            {
                await Task.Run(async() =>
                {
                    // LoginPersonalityPagesからの呼び出しならスキップする
                    if (!isSkipManualLogin)
                    {
                        // 手動ログインチェック
                        await NavigationService.NavigationManualSignInAsync(true);
                        // サインイン画面表示中なら
                        if (IsVisibleSignInView())
                        {
                            // Nothing below runs in this case; the payload stays on the navigation
                            // service.
                            NavigationService.SavedPayload = Payload;
                            return;
                        }
                    }

                    // This async lambda is fire-and-forget, so only its own try handles errors
                    // inside it, never the outer catch.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // ポップアップ制御
                        await OpenPopup();
                        // ここでエラーが発生しても、ポップアップを閉じたいので
                        // いったんここでトライキャッチしてる
                        try
                        {
                            // ホーム画面へ遷移
                            await ViewModelLocator.Resolve<INavigationService>().ReplaceRootPage<MainViewModel>();
                            await Task.Delay(100);
                            // 家族選択
                            var results = await FamilyKeyService.PopFamilyKeyInfoAsync();
                            // A value of -1 means no child matched. It stays -1 when no family key
                            // info comes back or the payload has no customer number. For example,
                            // children with customer numbers A, B and C and a payload carrying B
                            // give index 1.
                            var selectFamilyKeyInfoIndex = -1;
                            if (results != null)
                            {
                                var customerNumber = Payload?.NavigationData?.CustomerNumber;
                                if (!string.IsNullOrEmpty(customerNumber))
                                {
                                    // FindIndex gives -1 when no child has the same customer
                                    // number, and the first match when several do.
                                    selectFamilyKeyInfoIndex = results.Children.FindIndex(child => child.CustomerNumber == customerNumber);
                                }
                            }
                            // The index is passed on unchanged, including -1.
                            await UpdateChildAndHomeViewModel(selectFamilyKeyInfoIndex);

                            // つながるトーク起動
                            await CommonWebViewUtil.OpenConnectionTalk(false);
                            // つながるトーク分析効果測定
                            TealiumSettings.TrackEvent(eventName, await MeasureUtils.CreateParamDelivaryInfos(new MeasureContentDeliveryInfoModel()
                            {
                                IsSendUID = true,
                                OtherParams = new Dictionary<string, object>()
                                {
                                    { "content_date", Payload.NavigationData.SendDate }
                                },
                            }));
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the sequence is recorded, and the steps after it,
                            // including the event, are skipped.
                            DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
                        }
                        finally
                        {
                            // ポップアップ閉じる
                            await ClosePopup();
                        }
                    });
                }); 
            }
            catch
            {
                // Reached only when the sign-in check or the scheduling of the main-thread work
                // fails.
                await NavigationService.FaliSafeNavigatinoAsync();
            }
        }
    }
}
