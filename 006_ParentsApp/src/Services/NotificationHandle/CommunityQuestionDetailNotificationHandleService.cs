/*
 * Handles a tapped board-reply push notification by opening the question detail page for the id in
 * the payload. Unless told to skip it, NavigateToPage runs a manual sign-in check on a worker
 * thread. If the sign-in view is then showing, it stores the payload on
 * NavigationService.SavedPayload and stops. Otherwise it posts the page change to the main thread,
 * between OpenPopup and ClosePopup, and then sends a Tealium measurement event.
 */
using System;
using System.Threading.Tasks;
using ParentsApp.Models.Payloads;
using ParentsApp.Services.Navigation;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using Microsoft.Maui.ApplicationModel;
using ParentsApp.Services.Crashlytics;
using ParentsApp.ViewModels;

namespace ParentsApp.Services.NotificationHandle
{
    /// <summary>
    /// クチコミ掲示板返信プッシュ通知NotificationHandleService
    /// </summary>
    public class CommunityQuestionDetailNotificationHandleService : BaseNotificationHandleService
    {
        /// <summary>
        /// This event name and category go to the Tealium measurement together with the payload
        /// body, id and send date.
        /// </summary>
        private readonly string eventNameDaytimeReply = "event_push_bbs_reply";
        private readonly string categoryDaytimeReply = "みんなの掲示板_返信";

        public CommunityQuestionDetailNotificationHandleService(PayloadModel payload, string appFrom) : base(payload, appFrom)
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
                await Task.Run(async () =>
                {
                    // LoginPersonalityPagesからの呼び出しならスキップする
                    if (!isSkipManualLogin)
                    {
                        // 手動ログインチェック
                        await NavigationService.NavigationManualSignInAsync(true);
                        // サインイン画面表示中なら
                        if (IsVisibleSignInView())
                        {
                            // Storing the payload instead of navigating leaves it on the
                            // navigation service while sign-in is on screen.
                            NavigationService.SavedPayload = Payload;
                            return;
                        }
                    }

                    // BeginInvokeOnMainThread takes an Action, so this async lambda is not
                    // awaited. NavigateToPage can finish before the page opens, and exceptions in
                    // here never reach the outer catch, which is why there is an inner try.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // ポップアップ制御
                        await OpenPopup();
                        // ここでエラーが発生しても、ポップアップを閉じたいので
                        // いったんここでトライキャッチしてる
                        try
                        {
                            // 掲示板トピック画面へ遷移
                            await NavigationService.NavigateToCommunity(CommunityPageEnum.QuestionDetail, "push", Payload.NavigationData.Id);
                            // Runs only when the navigation call above did not throw.
                            MeasureUtils.SendEventFromPushTealium(eventNameDaytimeReply, Payload.Body, Payload.NavigationData.Id, Payload.NavigationData.SendDate , categoryDaytimeReply, false);
                        }
                        catch (Exception ex)
                        {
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
