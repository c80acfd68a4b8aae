/*
 * Handles the same icon taps for a signed-in member with no linked child account, so no action
 * uses the child sign-on session. Some actions open the url directly in a web view and record a
 * measure event, and others open it in the external browser. Education materials, learning state,
 * learning library and operation reset AppCacheService.IsFinishedMemberLogin and pass the url with
 * the icon number as text to CommonUtil.IconConfirmMemberAsync, and course registration makes the
 * same call with an empty url but leaves the flag unchanged. Print, type diagnostic and connection
 * talk behave as for linked members.
 */
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models.Types;
using ParentsApp.ViewModels;
using static ParentsApp.Common.Const;


namespace ParentsApp.Services.IconAction
{

    /// <summary>
    /// Control Icon for Auth NonLinked Member (1-26)
    /// </summary>
    public sealed class IconActionForAuthNonLinkedMemberService : IconActionBaseService
    {
        public IconActionForAuthNonLinkedMemberService(Models.IconActionRequestModel request) : base(request)
        {
        }

        /**
        * Open Activity Support
        */
        public override async Task OpenActivitySupport(string url, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            // Access url directly
            await ShowWebViewAsync(url, false);
            // The measure event logs the same url that was displayed, because no measurement
            // parameters are appended here.
            await MeasureUtils.MeasureEvent(url, WebViewEventName);
        }
        /**
        * Open Consultation Individually
        */
        public override async Task OpenConsultationIndividual(string url, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            // Access url directly
            await ShowWebViewAsync(url, false);
            await MeasureUtils.MeasureEvent(url, WebViewEventName);
        }

        /**
        * Open Contact from Child
        */
        public override async Task OpenContact(string url)
        {
            if (string.IsNullOrEmpty(url)) return;
            // Access url directly
            url = UriHelper.CombineQuery(url, "transit=app&s_app_id=" + Request.ParentSerial);
            await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
        }

        /**
        * Open Educational Materials
        */
        public override async Task OpenEducationMaterials(string url, int iconNo, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            // The flag is cleared before the confirm call, so that call starts from a not-finished
            // member login state.
            AppCacheService.IsFinishedMemberLogin = false;
            // The icon number is passed as its decimal text, for example 7 becomes "7".
            await CommonUtil.IconConfirmMemberAsync(url, iconNo.ToString());
        }


        /**
        * Open Learning State
        */
        public override async Task OpenLearningState(string url, int iconNo)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            AppCacheService.IsFinishedMemberLogin = false;
            await CommonUtil.IconConfirmMemberAsync(url, iconNo.ToString());
        }

        public override async Task OpenLearningStateWithoutModal(string url)
        {
            // The url is ignored, and the only work is a 10 millisecond delay.
            await Task.Delay(10);
        }

        /**
        * Open Lecture Rules
        */
        public override async Task OpenLectureRules(string url, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            // Access url directly
            await ShowWebViewAsync(url, false);
            await MeasureUtils.MeasureEvent(url, WebViewEventName);
        }

        /**
        * Open Learning library
        */
        public override async Task OpenManabiLibrary(string url, int iconNo, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            AppCacheService.IsFinishedMemberLogin = false;
            await CommonUtil.IconConfirmMemberAsync(url, iconNo.ToString());
        }

        /**
        * Open Operation 
        */
        public override async Task OpenOperation(string url, int iconNo, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            AppCacheService.IsFinishedMemberLogin = false;
            await CommonUtil.IconConfirmMemberAsync(url, iconNo.ToString());
        }


        public override async Task OpenPrintAsync()
        {
            if (DeviceUtils.IsAndroid())
            {
                await NavigationService.ReplaceRootPage<MainViewModel>();
            }
            await NavigationService.NavigateToMainView(TabIndexEnum.Print);
        }

        /**
        * Open Type Diagnostic 
        */
        public override async Task OpenTypeDiagnostic()
        {
            // The parent sign-on result is shown even if empty, then the family key info is
            // cleared in the background about one second later without being awaited.
            var result = await new SingleSignOn.ParentSingleSignOnService().Execute(DiagnosisTypeURL);
            await ShowWebViewAsync(result, true);
            _ = Task.Run(async () =>
            {
                await Task.Delay(1000);
                AppCacheService.ClearFamilyKeyInfo();
            });
        }
        /**
        * Open Service Chance from Child
        */
        public override async Task OpenService(string url, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            // Measurement parameters are appended, but no measure event is recorded after opening
            // the external browser.
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            await AppEssentialService.OpenAsync(combindeUrl, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
        }

        /**
        * Open Option Service
        */
        public override async Task OpenOptionService(string url, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            // The url opens unchanged in the external browser.
            await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
        }

        /**
        * Open Ccourse Registration from Child
        */
        public override async Task OpenCourseRegistration(int iconNo, TabIndexEnum origin)
        {
            // An empty url is passed, and unlike the other confirm calls IsFinishedMemberLogin is
            // not reset first.
            await CommonUtil.IconConfirmMemberAsync(string.Empty, iconNo.ToString());
        }

        /**
        * Open Connection Talk 
        */
        public override async Task OpenConnectionTalk(int iconNo, TabIndexEnum origin, bool isDeeplink)
        {
            // Display popup before redirect (not when opened via deeplink)
            if (isDeeplink == false)
            {
                // A missing child gives isShogakuTouch a null style code. The alert is skipped
                // only when that check returns true.
                if (!StyleType.isShogakuTouch(Request?.Child?.StyleCode))
                {
                    await AppEssentialService.DisplayAlert(TITLE_CONNECTION_TALK, MESSAGE_CONNECTION_TALK, POPUP_OK);
                }

            }

            await CommonWebViewUtil.OpenConnectionTalk(false);
        }

        public override async Task OpenLearningStateTouch(string url, TabIndexEnum origin)
        {
            // The touch variant reuses OpenLearningState with IconNoEnum.LearningStateTouch. The
            // origin tab is not passed on, and an empty url also returns there.
            await OpenLearningState(url, (int)IconNoEnum.LearningStateTouch);
            return;
        }
    }
}
