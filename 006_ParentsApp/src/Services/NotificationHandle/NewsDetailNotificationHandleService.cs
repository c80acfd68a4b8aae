/*
 * Opens the news detail for a push notification. It stops if the maintenance view is showing, and
 * it defers to manual sign-in when needed. Otherwise it closes popups and, on the main thread,
 * opens the detail modal, selects the child that best matches the payload's learning styles,
 * grades and former-member flag, refreshes the view models and sends a Tealium measurement. A
 * static afterAction records which tutorial popup was open before the popups closed. It is handed
 * to the detail modal and reset after the main-thread work.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using ParentsApp.Common;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.News;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Models.Payloads;
using ParentsApp.Models.Family;
using Mopups.Services;
using Mopups.Pages;
using ParentsApp.Views;
using ParentsApp.Views.Home;
using ParentsApp.Views.MyPage;
using System.Collections.Generic;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Services.NotificationHandle
{
    public class NewsDetailNotificationHandleService : BaseNotificationHandleService
    {
        /// <summary>
        /// Static, so every instance shares it. SetAfterAction sets it, and the finally in
        /// MainTheradAsync clears it.
        /// </summary>
        private static ClosedModalAfterAction afterAction;
        /// <summary>
        /// The FormerMemberKubun value that makes child matching use learning style and grade only.
        /// </summary>
        private readonly string nonFormerMemberFlag = "0";
        private string eventNameNewsDetail = "event_push_information_detail";

        public NewsDetailNotificationHandleService(PayloadModel payload, string appFrom) : base(payload, appFrom)
        {
        }

        public override async Task NavigateToPage(bool isSkipManualLogin)
        {
            try
            {
                // Inject View Maintenance Web View
                if (IsVisibleMaintenanceView()) return;

                // Exceptions inside this task are recorded to Crashlytics and do not reach the
                // outer catch. The task completes once the main-thread work is queued, not when
                // that work finishes.
                await Task.Run(async () =>
                {
                    try
                    {
                        // Reads the popup stack, so it runs before ClosePopup.
                        SetAfterAction();
                        await ClosePopup();

                        if (!isSkipManualLogin)
                        {
                            var isNavigateSignIn = await NavigationService.IsNavigateSignInAndNavigationAsync();
                            if (isNavigateSignIn || IsVisibleSignInView())
                            {
                                // If on ManualSignInView or received push notification from Firebase, navigate to this push notification after manual login successfully
                                NavigationService.SavedPayload = Payload;
                                return;
                            }
                        }

                        MainThread.BeginInvokeOnMainThread(async () => await MainTheradAsync());
                    }
                    catch(Exception ex)
                    {
                        ICrashlyticsService crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                        crashlyticsService?.RecordException(ex, null);
                    }
                });
            }
            catch
            {
                await NavigationService.FaliSafeNavigatinoAsync();
            }
        }

        /// <summary>
        /// Builds a news item view model from the detail's News and sends the push-detail event,
        /// with the payload type number as content_type. Failures are recorded, not rethrown.
        /// </summary>
        public void MeasureEvent(NewsDetailViewModel newsDetailViewModel)
        {
            try
            {
                var viewModel = ChildNewsItemViewModel.Create(newsDetailViewModel.News);
                MeasureUtils.SendEventFromPushTealium(eventNameNewsDetail, viewModel.Title, viewModel.Serial, viewModel.GetNotifyDateToSlash(), viewModel.GetCategories(), true, contentTags: viewModel.Model.ApproachTagMeasurementList, otherParam: new System.Collections.Generic.Dictionary<string, object>
                {
                    { "content_type",         ((int)Payload.Type).ToString() },
                });
            }
            catch (Exception ex)
            {
                ICrashlyticsService crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex, null);
            }
        }

        private async Task MainTheradAsync()
        {
            try
            {
                NewsDetailViewModelData data = new()
                {
                    ContentSerial = Payload.NavigationData.Id,
                    IsOpenFromPush = true,
                    AfterAction = afterAction,
                    ShowWebViewModal = true
                };

                await NavigationService.NavigateToModalAsync<NewsDetailViewModel>(data);

                // viewModel is null if the detail view is not found on the modal stack.
                NewsDetailView newsDetailView = NavigationUtil.FindViewFromModalStack<NewsDetailView>() as NewsDetailView;
                NewsDetailViewModel viewModel = newsDetailView?.BindingContext as NewsDetailViewModel;

                // Child index 0 is used when no family info is available.
                int selected = 0;
                FamilyKeyInfoResponseDataModel familyKeyInfoResponseDataModel = await AccountUtil.PopFamilyKeyInfoAsync();
                if (familyKeyInfoResponseDataModel is not null)
                {
                    List<string> learnings = Payload.NavigationData.Learnings as List<string>;
                    List<string> grades = Payload.NavigationData.Grades as List<string>;
                    string formerMemberKbn = Payload.NavigationData.FormerMemberKubun;

                    // With flag "0", a child needs its style code in learnings and its school year
                    // in grades. Otherwise a matching former-member flag can replace the
                    // style-code test, but the grade must still match. For example, with learnings
                    // [A], grades [3] and flag "1", a child with style B, year 3 and flag "1"
                    // matches.
                    if (formerMemberKbn == nonFormerMemberFlag)
                    {
                        selected = familyKeyInfoResponseDataModel.Children.FindIndex(c => learnings.Contains(c.StyleCode) && grades.Contains(c.SchoolYear));
                    }
                    else
                    {
                        selected = familyKeyInfoResponseDataModel.Children.FindIndex(c => (formerMemberKbn == c.FormerMemberFlag || learnings.Contains(c.StyleCode)) && grades.Contains(c.SchoolYear));
                    }

                    // FindIndex returns -1 when no child matches, and that falls back to the first
                    // child.
                    selected = selected < 0 ? 0 : selected;
                }

                // The shared child selection is updated before the detail view model reloads its
                // current child and read state.
                await UpdateChildAndHomeViewModel(selected);
                await viewModel?.UpdateCurrentChild();
                await viewModel?.UpdateIsReadNews();

                if (viewModel != null)
                {
                    MeasureEvent(viewModel);
                }
            }
            catch (Exception e)
            {
                // Fail-safe navigation runs first, then the exception is recorded.
                await NavigationService.FaliSafeNavigatinoAsync();

                ICrashlyticsService crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(e, null);
            }
            finally
            {
                // Cleared even on failure, so a later notification does not inherit a tutorial
                // action.
                afterAction = ClosedModalAfterAction.None;
            }
        }

        /// <summary>
        /// Home tutorial pages take priority when both kinds are in the popup stack. With no
        /// popups, or neither kind, the action is None.
        /// </summary>
        private void SetAfterAction()
        {
            IReadOnlyList<PopupPage> popups = MopupService.Instance?.PopupStack;

            if (popups is not null && popups.Count > 0)
            {
                if (popups.Any(item => item is HomeTutorialView1 || item is HomeTutorialView2 || item is HomeTutorialView3))
                {
                    afterAction = ClosedModalAfterAction.DisplayHomeTutorial;
                    return;
                }
                else if (popups.Any(item => item is MyPageTutorialView1 || item is MyPageTutorialView2 || item is MyPageTutorialView3))
                {
                    afterAction = ClosedModalAfterAction.DisplayMypageTutorial;
                    return;
                }
            }

            afterAction = ClosedModalAfterAction.None;
        }
    }
}
