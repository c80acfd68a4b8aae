/*
 * Handles icon taps for a signed-in member whose child account is linked. Most actions build a
 * ChildSingleSignOnService from the child's customer number. If its SessionKeyId or SessionAuthId
 * is empty, the action shows a password modal that carries the icon number, the origin tab and the
 * url. Otherwise the url, usually with QueryParamsForMeasure appended, goes to Execute. An empty
 * result also leads to the password modal, while a non-empty result is shown in a web view or the
 * external browser, and some actions then record a measure event for the plain url. Contact,
 * print, type diagnostic and connection talk do not use the child sign-on.
 */
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models.Password;
using ParentsApp.Models.Types;
using ParentsApp.Services.SingleSignOn;
using ParentsApp.ViewModels;
using ParentsApp.Views.Home.Modal;
using static ParentsApp.Common.Const;


namespace ParentsApp.Services.IconAction
{

    /// <summary>
    /// Control Icon for Auth linked member (1-26)
    /// </summary>
    public sealed class IconActionForAuthLinkedMemberService : IconActionBaseService
    {
        /// <summary>
        /// Most methods read Request.Child.CustomerNumber without null checks, so the request
        /// passed here must carry a child.
        /// </summary>
        public IconActionForAuthLinkedMemberService(Models.IconActionRequestModel request) : base(request)
        {
        }

        /**
        * Open Activity Support
        */
        public override async Task OpenActivitySupport(string url, TabIndexEnum origin)
        {
            // An empty url ends the action with nothing shown, not even the password modal.
            if (string.IsNullOrEmpty(url)) return;
            // A new sign-on service is created on every tap, and its two session ids decide
            // whether the user has to enter a password first.
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            // If either id is missing there is no usable child session, so Execute is not
            // attempted.
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                // The modal gets the plain url, not the one with measurement parameters, along
                // with the tab the tap came from.
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.Activity, Origin = (int)origin, URL = url });
                return;
            }
            // QueryParamsForMeasure is appended only to the url sent to sign-on. The measure event
            // below still logs the plain url.
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            // Execute returns the string that is later displayed. A null or empty value is treated
            // as a failed sign-on.
            var result = await chileSingleSignOnService.Execute(combindeUrl);
            if (string.IsNullOrEmpty(result))
            {
                // The retry modal sends IconNoEnum.ActivitySupport as the icon number, while the
                // first modal above sends IconNoEnum.Activity.
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.ActivitySupport, Origin = (int)origin, URL = url });
            }
            else
            {
                // The second argument is false here. OpenTypeDiagnostic is the only caller in this
                // class that passes true.
                await ShowWebViewAsync(result, false);
                // The measure event is recorded only after the web view call completes and only on
                // the success branch.
                await MeasureUtils.MeasureEvent(url, WebViewEventName);
            }
        }
        /**
        * Open Consultation Individually
        */
        public override async Task OpenConsultationIndividual(string url, TabIndexEnum origin)
        {
            // Follows the same path as OpenActivitySupport, but both of its modals send
            // IconNoEnum.ActivitySupport.
            if (string.IsNullOrEmpty(url)) return;
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.ActivitySupport, Origin = (int)origin, URL = url });
                return;
            }
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            var result = await chileSingleSignOnService.Execute(combindeUrl);
            if (string.IsNullOrEmpty(result))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.ActivitySupport, Origin = (int)origin, URL = url });
            }
            else
            {
                await ShowWebViewAsync(result, false);
                await MeasureUtils.MeasureEvent(url, WebViewEventName);
            }
        }
        /**
        * Open Contact from Child
        */
        public override async Task OpenContact(string url)
        {
            if (string.IsNullOrEmpty(url)) return;
            // The transit and s_app_id pair, taken from the parent serial, is added for every
            // contact url, whatever the child's style.
            url = UriHelper.CombineQuery(url, "transit=app&s_app_id=" + Request.ParentSerial);
            // Only a customer number of exactly 10 characters gets the extra link parameter. A
            // null, empty or different-length number skips it.
            if (!string.IsNullOrEmpty(Request.Child.CustomerNumber) && Request.Child.CustomerNumber.Length == 10)
            {
                // The style code must be one of the two style families checked by UserHelper. Any
                // other style leaves the url with only transit and s_app_id.
                if (UserHelper.IsShoZemiStyle(Request.Child.StyleCode) || UserHelper.IsChuZemiStyle(Request.Child.StyleCode))
                {
                    // The encrypted value is placed into the query as returned, with no further
                    // encoding in this method.
                    string customerNumberEncoded = UserHelper.CreateEncryptedCustomerNumberForContact(Request.Child.CustomerNumber);
                    Dictionary<string, string> param = new()
                    {
                        { "link_param", customerNumberEncoded }
                    };
                    // With the single entry this produces "link_param=" followed by the encrypted
                    // number, and no leading ampersand.
                    string queryString = string.Join("&", param.Select(
                        kvp => string.Format("{0}={1}", kvp.Key, kvp.Value)
                    ).ToArray());
                    url = UriHelper.CombineQuery(url, queryString);
                }
            }
            // Contact always opens in the external browser with the title shown and needs no child
            // sign-on session.
            await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
        }

        /**
        * Open Educational Materials
        */
        public override async Task OpenEducationMaterials(string url, int iconNo, TabIndexEnum origin)
        {
            // Same sign-on and retry flow as the other web view actions. Both modals send
            // IconNoEnum.EducationMaterials regardless of the iconNo argument.
            if (string.IsNullOrEmpty(url)) return;
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.EducationMaterials, Origin = (int)origin, URL = url });
                return;
            }
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            var result = await chileSingleSignOnService.Execute(combindeUrl);
            if (string.IsNullOrEmpty(result))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.EducationMaterials, Origin = (int)origin, URL = url });
            }
            else
            {
                await ShowWebViewAsync(result, false);
                await MeasureUtils.MeasureEvent(url, WebViewEventName);
            }
        }

        /**
        * Open Learning State
        */
        public override async Task OpenLearningState(string url, int iconNo)
        {
            if (string.IsNullOrEmpty(url)) return;
            // Unless the user has chosen to skip it, a caution modal is shown and the method
            // returns without opening the url.
            if (!SettingsService.IsSkipLearningStateModal)
            {
                // The url travels with the caution modal, so this branch opens nothing by itself.
                await ModalService.ShowCautionModal(5, true, MESSAGE_LEARNING_STATE_MODAL, MESSAGE_LINK_LEARNING_STATE_MODAL, URL_LEARNING_STATE_CAUTION_MODAL, true, url);
                return;
            }
            // When the caution modal is skipped, control goes straight to the sign-on flow below.
            await OpenLearningStateWithoutModal(url);
        }
        public override async Task OpenLearningStateWithoutModal(string url)
        {
            // Unlike the other actions, there is no empty-url check here, so callers are expected
            // to pass a usable url.
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                // Instead of ModalService.ShowPasswordModal, this builds the home password check
                // view directly. Its request fixes Origin to Home and sets no CustomerNumber.
                var homeModal = new HomePasswordCheckModalView();
                ModalService.SetupAnimation(homeModal);
                // The view model is initialised before the popup is displayed, so the popup opens
                // with the icon number and url already set.
                await (homeModal.BindingContext as ViewModels.Home.Modal.HomePasswordCheckModalViewModel).InitializeAsync(new PasswordPopupRequestModel() { IconNo = (int)IconNoEnum.LearningState, Origin = (int)TabIndexEnum.Home, ReturnCode = string.Empty, URL = url });
                await AppEssentialService.DisplayPagePopUpView(homeModal, false);
                return;
            }
            // The measurement parameters are added only after a session is known to exist, because
            // the no-session branch above returns first.
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            // An empty result is sent back to the same home password check modal with the
            // original url. Otherwise the result opens in the external browser.
            var contentLearningResult = await chileSingleSignOnService.Execute(combindeUrl);
            if (string.IsNullOrEmpty(contentLearningResult))
            {
                var retryModal = new HomePasswordCheckModalView();
                ModalService.SetupAnimation(retryModal);
                await (retryModal.BindingContext as ViewModels.Home.Modal.HomePasswordCheckModalViewModel).InitializeAsync(new PasswordPopupRequestModel() { IconNo = (int)IconNoEnum.LearningState, Origin = (int)TabIndexEnum.Home, ReturnCode = string.Empty, URL = url });
                await AppEssentialService.DisplayPagePopUpView(retryModal, false);
                return;
            }
            // A successful learning state result opens in the external browser, and no measure
            // event is recorded.
            await AppEssentialService.OpenAsync(contentLearningResult, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
        }

        /**
        * Open Lecture Rules
        */
        public override async Task OpenLectureRules(string url, TabIndexEnum origin)
        {
            // Same flow as OpenActivitySupport: sign-on with measurement parameters, a password
            // modal on a missing session or empty result, then a web view and a measure event.
            if (string.IsNullOrEmpty(url)) return;
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.LectureRules, Origin = (int)origin, URL = url });
                return;
            }
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            var result = await chileSingleSignOnService.Execute(combindeUrl);
            if (string.IsNullOrEmpty(result))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.LectureRules, Origin = (int)origin, URL = url });
            }
            else
            {
                await ShowWebViewAsync(result, false);
                await MeasureUtils.MeasureEvent(url, WebViewEventName);
            }
        }

        /**
        * Open Learning library
        */
        public override async Task OpenManabiLibrary(string url, int iconNo, TabIndexEnum origin)
        {
            // Same sign-on flow, but the success branch opens the external browser rather than a
            // web view and still records the measure event.
            if (string.IsNullOrEmpty(url)) return;
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.ManabiLibrary, Origin = (int)origin, URL = url });
                return;
            }
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            var result = await chileSingleSignOnService.Execute(combindeUrl);
            if (string.IsNullOrEmpty(result))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.ManabiLibrary, Origin = (int)origin, URL = url });
            }
            else
            {
                await AppEssentialService.OpenAsync(result, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
                await MeasureUtils.MeasureEvent(url, WebViewEventName);
            }
        }

        /**
        * Open Operation 
        */
        public override async Task OpenOperation(string url, int iconNo, TabIndexEnum origin)
        {
            // The url is sent to Execute without QueryParamsForMeasure, and no measure event is
            // recorded on success.
            if (string.IsNullOrEmpty(url)) return;
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.Operation, Origin = (int)origin, URL = url });
                return;
            }
            var result = await chileSingleSignOnService.Execute(url);
            if (string.IsNullOrEmpty(result))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.Operation, Origin = (int)origin, URL = url });
            }
            else
            {
                await AppEssentialService.OpenAsync(result, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
            }
        }

        public override async Task OpenPrintAsync()
        {
            // On Android the root page is replaced with the main view first. Other platforms
            // navigate to the Print tab from the current stack.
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
            // This uses the parent sign-on service, not the child one, so there is no session
            // check, password modal or empty-result branch.
            var result = await new ParentSingleSignOnService().Execute(DiagnosisTypeURL);
            // The result goes to the web view even if it is empty, with the flag set to true.
            await ShowWebViewAsync(result, true);
            // Clearing runs in the background and is not awaited, so this method returns before
            // the family key info is removed about one second later.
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
            // Sign-on uses the url with measurement parameters. A successful result opens in the
            // external browser, with no measure event.
            if (string.IsNullOrEmpty(url)) return;
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.Service, Origin = (int)origin, URL = url });
                return;
            }
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            var result = await chileSingleSignOnService.Execute(combindeUrl);
            if (string.IsNullOrEmpty(result))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.Service, Origin = (int)origin, URL = url });
            }
            else
            {
                await AppEssentialService.OpenAsync(result, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
            }
        }

        /**
        * Open Option Service
        */
        public override async Task OpenOptionService(string url, TabIndexEnum origin)
        {
            // The url goes to Execute unchanged, and success opens the external browser with no
            // measure event.
            if (string.IsNullOrEmpty(url)) return;
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.OptionService, Origin = (int)origin, URL = url });
                return;
            }
            var result = await chileSingleSignOnService.Execute(url);
            if (string.IsNullOrEmpty(result))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.OptionService, Origin = (int)origin, URL = url });
            }
            else
            {
                await AppEssentialService.OpenAsync(result, new BrowserLaunchOptions { LaunchMode = BrowserLaunchMode.External, TitleMode = BrowserTitleMode.Show });
            }
        }

        /**
       * Open Ccourse Registration from Child
       */
        public override async Task OpenCourseRegistration(int iconNo, TabIndexEnum origin)
        {
            // There is no url to check, so a child session is the only precondition before the
            // course registration view is shown.
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                // The modal receives the caller's iconNo and an empty URL, since this action is
                // not driven by a url.
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = iconNo, Origin = (int)origin, URL = "" });
                return;
            }
            await ShowCourseRegistrationView(iconNo);
        }

        /**
        * Open Connection Talk
        */
        public override async Task OpenConnectionTalk(int iconNo, TabIndexEnum origin, bool isDeeplink)
        {
            // Display popup before redirect (not when opened via deeplink)
            if (isDeeplink == false)
            {
                // The null-conditional access lets a missing child reach isShogakuTouch as null.
                // The alert is skipped only when that style check returns true.
                if (!StyleType.isShogakuTouch(Request?.Child?.StyleCode))
                {
                    await AppEssentialService.DisplayAlert(TITLE_CONNECTION_TALK, MESSAGE_CONNECTION_TALK, POPUP_OK);
                }
            }

            // Connection talk opens whether or not the alert was shown.
            await CommonWebViewUtil.OpenConnectionTalk(false);
        }

        /// <summary>
        /// Same flow as OpenActivitySupport, using IconNoEnum.LearningStateTouch in both modals and
        /// ending in a web view and a measure event.
        /// </summary>
        public override async Task OpenLearningStateTouch(string url, TabIndexEnum origin)
        {
            if (string.IsNullOrEmpty(url)) return;
            var chileSingleSignOnService = new ChildSingleSignOnService(Request.Child.CustomerNumber);
            if (string.IsNullOrEmpty(chileSingleSignOnService.SessionKeyId) || string.IsNullOrEmpty(chileSingleSignOnService.SessionAuthId))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.LearningStateTouch, Origin = (int)origin, URL = url });
                return;
            }
            var combindeUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);
            var result = await chileSingleSignOnService.Execute(combindeUrl);
            if (string.IsNullOrEmpty(result))
            {
                await ModalService.ShowPasswordModal(new PasswordPopupRequestModel() { CustomerNumber = Request.Child.CustomerNumber, IconNo = (int)IconNoEnum.LearningStateTouch, Origin = (int)origin, URL = url });
            }
            else
            {
                await ShowWebViewAsync(result, false);
                await MeasureUtils.MeasureEvent(url, WebViewEventName);
            }
        }
    }
}
