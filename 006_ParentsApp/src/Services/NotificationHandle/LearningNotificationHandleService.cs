/*
 * Handles a learning push notification: after an optional manual sign-in, it shows a popup, resets
 * the root page to the main view, selects the child the payload names, opens the payload URL for
 * that child and sends a tracking event. If the sign-in view is showing, the payload is stored on
 * NavigationService.SavedPayload and nothing else runs. The work starts on a background task and
 * then moves to the main thread for UI calls. OpenUrl reads the child at
 * SettingsService.DisplayChildren, so it is called only after UpdateChildAndHomeViewModel.
 */
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Password;
using ParentsApp.Models.Payloads;
using ParentsApp.Services.Crashlytics;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.Modal;
using ParentsApp.Views;
using ParentsApp.Views.Home.Modal;
using ParentsApp.Services.Navigation;

namespace ParentsApp.Services.NotificationHandle;
public class LearningNotificationHandleService : BaseNotificationHandleService
{
    private readonly string eventNameLearning = "event_push_gakushu";
    /// <summary>
    /// Tracking labels chosen by the first character of NavigationData.Id in the switch below.
    /// </summary>
    private readonly string categoryS = "小学講座";
    private readonly string categoryC = "中学講座";
    private readonly string categoryD = "個別COM";

    public LearningNotificationHandleService(PayloadModel payload, string appFrom) : base(payload, appFrom)
    {
    }

    public override async Task NavigateToPage(bool isSkipManualLogin)
    {
        try
        {
            await Task.Run(async () =>
            {
                // When manual sign-in isn't skipped, the sign-in flow starts; if its view is then
                // visible, the payload is kept for later and this run stops.
                if (!isSkipManualLogin)
                {
                    await NavigationService.NavigationManualSignInAsync(true);

                    if (IsVisibleSignInView())
                    {
                        NavigationService.SavedPayload = Payload;
                        return;
                    }
                }

                // BeginInvokeOnMainThread does not wait for this block, so exceptions thrown
                // inside it are caught by the inner catch, not the outer one.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await OpenPopup();
                        await ViewModelLocator.Resolve<INavigationService>().ReplaceRootPage<MainViewModel>();
                        await Task.Delay(100);

                        var keyInfoResponse = await FamilyKeyService.PopFamilyKeyInfoAsync();

                        int childIndex = -1;
                        // CustomerNumber takes priority over ChildrenSeqNumber. For example, with
                        // CustomerNumber empty and ChildrenSeqNumber "2", the index is that of the
                        // child whose ChildSerial is "2".
                        if (keyInfoResponse != null && Payload?.NavigationData != null)
                        {
                            var customerNumber = Payload.NavigationData.CustomerNumber;
                            var childSerial = Payload.NavigationData.ChildrenSeqNumber;

                            if (!string.IsNullOrEmpty(customerNumber)) // Check by CustomerNumber first
                            {
                                childIndex = keyInfoResponse.Children.FindIndex(child => child.CustomerNumber == customerNumber);
                            }
                            else if (!string.IsNullOrEmpty(childSerial)) // If customer number is null, check by childSerial
                            {
                                childIndex = keyInfoResponse.Children.FindIndex(child => child.ChildSerial == childSerial);
                            }
                        }
                        // Missing key info, missing navigation data, no identifier or no matching
                        // child all leave -1. The flow then ends after closing the popup, with no
                        // URL opened and no tracking sent.
                        if (childIndex == -1)
                        {
                            await ClosePopup();
                            return; // Exit if child not found
                        }
                        await UpdateChildAndHomeViewModel(childIndex);

                        // The return code from OpenUrl decides whether the password modal follows.
                        var response = await OpenUrl();
                        await ClosePopup();

                        // For return codes "3" or "6", a password check modal is shown. Its
                        // callback calls OpenUrl again and records any exception to Crashlytics
                        // instead of throwing it.
                        if (response is "3" or "6")
                        {
                            var patchPopup = new HomePasswordCheckModalView();
                            ModalService.SetupAnimation(patchPopup);
                            await (patchPopup.BindingContext as HomePasswordCheckModalViewModel)!.InitializeAsync(
                                new PasswordPopupRequestModel
                                {
                                    Origin = 10,
                                    ReturnCode = response,
                                    URL = Payload?.NavigationData?.Url,
                                    CallbackAction = async () =>
                                    {
                                        try
                                        {
                                            await OpenUrl();
                                        }
                                        catch (Exception ex)
                                        {
                                            DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
                                        }
                                    }
                                });
                            await AppEssentialService.DisplayPagePopUpView(patchPopup, false);
                        }

                        // トラッキング
                        string router = string.Empty;
                        // An Id of one character or less gives an empty router. Otherwise the
                        // first character maps S, C or D to a category label, and any other
                        // character leaves it empty. For example, "S12" gives categoryS.
                        if (Payload.NavigationData.Id.Length > 1)
                        {
                            switch (Payload.NavigationData.Id[0])
                            {
                                case 'S':
                                    router = categoryS;
                                    break;
                                case 'C':
                                    router = categoryC;
                                    break;
                                case 'D':
                                    router = categoryD;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // This event is sent only when a child was found, whether or not the
                        // password modal appeared.
                        MeasureUtils.SendEventFromPushTealium(eventNameLearning, Payload.NavigationData.TealiumTitle, Payload.NavigationData.Id, Payload.NavigationData.SendDate, router, true);
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the main-thread flow is recorded and the popup is closed,
                        // so it is not left open.
                        DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
                        await ClosePopup();
                    }
                });
            });
        }
        catch
        {
            // Reached only on failures outside the main-thread block, such as during sign-in.
            await NavigationService.FaliSafeNavigatinoAsync();
        }
    }

    private async Task<string> OpenUrl()
    {
        // Fetches the family key info again and takes the child at the current display index.
        var childInfo = (await FamilyKeyService.PopFamilyKeyInfoAsync()).Children[SettingsService.DisplayChildren];
        var param = new WebViewRequestModel
        {
            ContentUrl = Payload?.NavigationData?.Url
        };
        // Opens the payload URL using the selected child's customer number and registration
        // status, and returns the result code from the browser or web view.
        return await AppEssentialService.OpenBrowserOrWebViewAsync(param, Payload?.NavigationData?.WindowType, true, childInfo.CustomerNumber, childInfo.RegistrationStatus, NavigationService, false);
    }
}
