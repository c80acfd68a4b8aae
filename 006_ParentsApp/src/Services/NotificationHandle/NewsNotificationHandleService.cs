/*
 * Handles community board push notifications by resetting the app to the News tab of the main
 * view. After an optional manual sign-in check, it opens a popup and replaces the root page. It
 * then waits for the views to initialize, initializes the news view model for a community push,
 * and sends a Tealium event whose name and category depend on the payload page and body. Any
 * exception leads to fail-safe navigation.
 */
using Microsoft.Maui.ApplicationModel;
using ParentsApp.Common;
using ParentsApp.Models.Payloads;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using System;
using System.Threading.Tasks;

namespace ParentsApp.Services.NotificationHandle
{
    public class NewsNotificationHandleService : BaseNotificationHandleService
    {
        /// <summary>
        /// The event names pair with the categories below, and Payload.Page chooses the pair.
        /// </summary>
        private readonly string eventNameNightReply = "event_push_bbs_reply_night";
        private readonly string eventNameHeartReply = "event_push_bbs_heart";
        private readonly string eventNameThankyou = "event_push_bbs_thanks";

        private readonly string categoryNightReply = "みんなの掲示板_返信_夜間";
        private readonly string categoryHeartReply = "みんなの掲示板_ハート";
        private readonly string categoryThankyou = "みんなの掲示板_ありがとうスタンプ";

        /// <summary>
        /// A heart-reply body equal to this text is measured as a thank-you.
        /// </summary>
        private readonly string THANK_BODY = "あなたの返信に質問者からありがとうが届きました。";

        public NewsNotificationHandleService(PayloadModel payload, string appFrom) : base(payload, appFrom)
        {
        }

        public override async Task NavigateToPage(bool isSkipManualLogin)
        {
            try
            {
                #region Main code

                // The finally closes the popup as soon as this task completes. The main-thread
                // work queued inside is awaited, so the popup stays open until the News tab
                // finishes loading.
                await Task.Run(async () =>
                {
                    // If the sign-in view is showing after the manual sign-in step, the payload is
                    // kept for after sign-in. The rest is skipped, but the finally still runs.
                    if(!isSkipManualLogin)
                    {
                        await NavigationService.NavigationManualSignInAsync(true);
                        if (IsVisibleSignInView())
                        {
                            // If on ManualSignInView or received push notification from Firebase, navigate to this push notification after manual login successfully
                            NavigationService.SavedPayload = Payload;
                            return;
                        }
                    }

                    await OpenPopup();
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        // The returned page is later tested for MainView initialization.
                        Microsoft.Maui.Controls.Page page = await ViewModelLocator.Resolve<INavigationService>().ReplaceRootPage<MainViewModel>();

                        // Wait for MainView displayed before navigating to NewsView
                        await Task.Delay(100);

                        await NavigationService.NavigateToMainView(TabIndexEnum.News);

                        var newsView = ViewUtil.GetMainView(TabIndexEnum.News) as Views.NewsView;
                        var vm = newsView?.BindingContext as NewsViewModel;

                        // Without the News tab view or its view model, the wait and the event are
                        // skipped.
                        if (vm is not null)
                        {
                            // This is a wait budget in milliseconds. Each 10 ms delay subtracts
                            // 10, so the loop ends after at most 51 waits (500 down to -10) even
                            // if initialization never completes.
                            int count = 500;

                            // Wait for MainView and NewsView initialized
                            do
                            {
                                await Task.Delay(10);

                                count -= 10;
                            }
                            // Keeps waiting while the page is not an initialized MainView or the
                            // news view model is not initialized.
                            while (
                              (page as Views.MainView is not { } mainView || mainView.IsViewInitialized == false
                                || vm.IsViewModelInitialized == false)
                                && count >= 0);

                            // Runs whether the wait ended through initialization or through
                            // timeout.
                            await vm.InitializeAsync(new NewsViewModelData { IsCommunityPushNotification = true });

                            // These stay empty for any page other than the two community cases.
                            string eventName = string.Empty;
                            string category = string.Empty;

                            switch (Payload.Page)
                            {
                                case "CommunityNightReply":
                                    eventName = eventNameNightReply;
                                    category = categoryNightReply;
                                    break;
                                case "CommunityHeartReply":
                                    if(Payload.Body == THANK_BODY)
                                    {
                                        eventName = eventNameThankyou;
                                        category = categoryThankyou;
                                    }
                                    else
                                    {
                                        eventName = eventNameHeartReply;
                                        category = categoryHeartReply;
                                    }
                                    
                                    break;
                            }

                            // Passes the body as the title, no serial, the payload send date and
                            // the chosen category.
                            MeasureUtils.SendEventFromPushTealium(
                                eventName,
                                Payload.Body,
                                null,
                                Payload.NavigationData.SendDate,
                                category,
                                false
                            );
                        }
                    }); 
                });
                #endregion
            }
            catch
            {
                // Reached only by exceptions outside the background task's own flow, including
                // those it propagates when awaited.
                await NavigationService.FaliSafeNavigatinoAsync();
            }
            finally
            {
                await ClosePopup();
            }
        }
    }
}
