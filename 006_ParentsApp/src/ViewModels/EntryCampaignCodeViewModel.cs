/*
 * Drives a campaign-code entry screen. Validate normalises and checks the typed code locally.
 * CheckCampaignCodeAsync then sends it without authentication, but only when it differs from the
 * last code sent. It fills the campaign name, keyword and link from the response and sets
 * IsCheckedCampaignCode, which gates NavigateToURLPageCommand. NavigateToURLPageAsync asks for
 * confirmation and opens the link in the OS browser or an in-app web view. Measurement events go
 * through EntryCampaignCodeViewModelHelper, and BackPageAsync may show the account-setting
 * tutorial before going back.
 */
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.CampaignCode;
using ParentsApp.Models.Types;
using ParentsApp.Services.CampaignCode;
using ParentsApp.Services.Dependency;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using ParentsApp.Validations;

namespace ParentsApp.ViewModels
{
    public class EntryCampaignCodeViewModel : ViewModelBase
    {
        private readonly ICampaignCodeService? campaignCodeService;
        /// <summary>
        /// Sends the campaign-code measurement events; created in the constructor.
        /// </summary>
        private EntryCampaignCodeViewModelHelper? helper;
        /// <summary>
        /// Set only when InitializeAsync receives an AccountSettingViewModel as navigation data.
        /// BackPageAsync uses it once and then clears it.
        /// </summary>
        private AccountSettingViewModel? accountSettingViewModel;
        private ValidatableObject<string>? campaignCode;
        private string? campaignName;
        private string? applicationKeyword;
        private string? navigationURL;
        private string? errorMessage;
        /// <summary>
        /// Last code sent to the server. CheckCampaignCodeAsync skips the request while the entered
        /// code equals it.
        /// </summary>
        private string? setCampaignCode;
        private int campaignNameHeight;
        private string? urlDisplayMethod;
        private bool isValid;
        private bool isTapped;
        private bool isCheckedCampaignCode;
        private bool isDisplayBlank;
        private bool isLogin;
        /// <summary>
        /// Throttles the entry measurement event in NavigateToURLPageAsync. It is written there
        /// through the field, so no change notification is raised.
        /// </summary>
        private bool isSending;
        private bool isIncludedApplicationKeyword;
        private readonly string viewId = "22.1.0";
        private readonly string viewName = "campaigncode_entry";
        private readonly string eventNameCheck = "event_campaigncode_check";
        private readonly string eventNameEnt = "event_campaigncode_ent";
        private readonly string eventNameYes = "event_campaigncode_dialogue_yes";

        /// <summary>
        /// Label passed with the application keyword to the clipboard service.
        /// </summary>
        private const string CLIPBOARD_TITLE = "申込みキーワード";
        /// <summary>
        /// Heights assigned to CampaignNameHeight for a one-line or two-line campaign name.
        /// </summary>
        private const int ONE_ROW_HEIGHT = 40;
        private const int TWO_ROW_HEIGHT = 63;
        /// <summary>
        /// Inclusive length range accepted by Validate: 5 to 10 characters.
        /// </summary>
        private const int CAMPAIGNCODE_MAX_LENGTH = 10;
        private const int CAMPAIGNCODE_MIN_LENGTH = 5;
        /// <summary>
        /// Compared with ApplicationKeywordDisplay and with UrlDisplayMethod. "1" means show the
        /// keyword, or open the link in the external browser.
        /// </summary>
        private const string INCLUD_APPLICATIONKEYWORD = "1";
        private const string OPEN_OSBROWSER = "1";

        public EntryCampaignCodeViewModel(ICampaignCodeService campaignCodeService)
        {
            this.campaignCodeService = campaignCodeService;

            this.campaignCode = new ValidatableObject<string>();
            this.helper = new EntryCampaignCodeViewModelHelper();
            this.IsValid = false;
            this.IsCheckedCampaignCode = false;
            
            this.AddValidations();
        }

        /// <summary>
        /// Notifies only when a different ValidatableObject is assigned; changes to its Value don't
        /// pass through here.
        /// </summary>
        public ValidatableObject<string>? CampaignCode
        {
            get => this.campaignCode;
            set
            {
                if (this.campaignCode != value)
                {
                    this.campaignCode = value;
                    this.RaisePropertyChanged(() => this.CampaignCode);
                }
            }
        }

        public string? CampaignName
        {
            get => this.campaignName;
            set
            {
                this.campaignName = value;
                this.RaisePropertyChanged(() => this.CampaignName);
            }
        }

        public string? ApplicationKeyword
        {
            get => this.applicationKeyword;
            set
            {
                this.applicationKeyword = value;
                this.RaisePropertyChanged(() => this.ApplicationKeyword);
            }
        }

        public string? NavigationURL
        {
            get => this.navigationURL;
            set
            {
                this.navigationURL = value;
                this.RaisePropertyChanged(() => this.NavigationURL);
            }
        }

        public string? ErrorMessage
        {
            get => this.errorMessage;
            set
            {
                this.errorMessage = value;
                this.RaisePropertyChanged(() => this.ErrorMessage);
            }
        }

        public string? SetCampaignCode
        {
            get => this.setCampaignCode;
            set
            {
                this.setCampaignCode = value;
                this.RaisePropertyChanged(() => this.SetCampaignCode);
            }
        }

        public int CampaignNameHeight
        {
            get => this.campaignNameHeight;
            set
            {
                this.campaignNameHeight = value;
                this.RaisePropertyChanged(() => this.CampaignNameHeight);
            }
        }

        public bool IsCheckedCampaignCode
        {
            get => this.isCheckedCampaignCode;
            set
            {
                this.isCheckedCampaignCode = value;
                this.RaisePropertyChanged(() => this.IsCheckedCampaignCode);
            }
        }

        public bool IsValid
        {
            get => this.isValid;
            set
            {
                this.isValid = value;
                this.RaisePropertyChanged(() => this.IsValid);
            }
        }

        public bool IsTapped
        {
            get => this.isTapped;
            set
            {
                this.isTapped = value;
                this.RaisePropertyChanged(() => this.IsTapped);
            }
        }

        public bool IsDisplayBlank
        {
            get => this.isDisplayBlank;
            set
            {
                this.isDisplayBlank = value;
                this.RaisePropertyChanged(() => this.IsDisplayBlank);
            }
        }

        public bool IsLogin
        {
            get => this.isLogin;
            set
            {
                this.isLogin = value;
                this.RaisePropertyChanged(() => this.IsLogin);
            }
        }

        public bool IsSending
        {
            get => this.isSending;
            set
            {
                this.isSending = value;
                this.RaisePropertyChanged(() => this.IsSending);
            }
        }

        public bool IsIncludedApplicationKeyword
        {
            get => this.isIncludedApplicationKeyword;
            set
            {
                this.isIncludedApplicationKeyword = value;
                this.RaisePropertyChanged(() => this.IsIncludedApplicationKeyword);
            }
        }

        public string? UrlDisplayMethod
        {
            get => this.urlDisplayMethod;
            set
            {
                this.urlDisplayMethod = value;
                this.RaisePropertyChanged(() => this.UrlDisplayMethod);
            }
        }

        /// <summary>
        /// All three tap commands share IsTapped, so a running command blocks the others'
        /// canExecute. Each read of these properties builds a new Command.
        /// </summary>
        public ICommand CheckCampaignCodeCommand => new Command(
                                                          execute: async () =>
                                                          {
                                                              IsTapped = true;
                                                              await this.CheckCampaignCodeAsync();
                                                              ((Command)CheckCampaignCodeCommand).ChangeCanExecute();
                                                              IsTapped = false;
                                                          }, canExecute: () =>
                                                          {
                                                              return !IsTapped;
                                                          });

        public ICommand CopyApplicationKeywordCommand => new Command(
                                                          execute: async () =>
                                                          {
                                                              IsTapped = true;
                                                              await this.CopyApplicationKeywordAsync();
                                                              ((Command)CopyApplicationKeywordCommand).ChangeCanExecute();
                                                              IsTapped = false;
                                                          }, canExecute: () =>
                                                          {
                                                              return !IsTapped;
                                                          });

        public ICommand NavigateToURLPageCommand => new Command(
                                                          execute: async () =>
                                                          {
                                                              IsTapped = true;
                                                              await this.NavigateToURLPageAsync();
                                                              ((Command)NavigateToURLPageCommand).ChangeCanExecute();
                                                              IsTapped = false;
                                                          }, canExecute: () =>
                                                          {
                                                              // The campaign link can be followed only after a
                                                              // successful check has set IsCheckedCampaignCode.
                                                              return IsCheckedCampaignCode && !IsTapped;
                                                          });

         public ICommand ValidateCampaignCodeCommand =>
         new Command(() =>
         {
             // Validate may rewrite CampaignCode.Value as a side effect.
             this.IsValid = this.Validate();
         });

        public override async Task InitializeAsync(object? navigationData)
        {
            this.IsTapped = false;

            // Only an AccountSettingViewModel is stored; other navigation data leaves any earlier
            // reference in place.
            if (navigationData is AccountSettingViewModel)
            {
                accountSettingViewModel = (AccountSettingViewModel)navigationData;
            }

            await base.InitializeAsync(navigationData);
            IsLogin = !AppCacheService.IsNoAuth;
            IsSending = false;
            // Clears the entered code. campaignName and applicationKeyword are reset through their
            // fields, so no change notification is raised for them. setCampaignCode is kept, so
            // re-entering the last sent code won't trigger a new request.
            this.CampaignCode.Value = null;
            this.campaignName = null;
            this.applicationKeyword = null;

            try
            {
                TealiumSettings.TrackViewIdName(viewId, viewName);
                DependencyService.Get<Services.Calmerex.ICalmerexService>().ViewIdName(viewId, viewName);
            }
            catch (Exception exception)
            {
                await HandleException(exception, true);
            }
        }

        public async Task BackPageAsync()
        {
            // The tutorial is shown only after a deferred deep-link launch, and only once, because
            // the reference is cleared afterwards.
            if (AppCacheService.IsFromDeferredDeepLink())
            {
                if (accountSettingViewModel != null) await accountSettingViewModel.ShowTutorialAsync();
                accountSettingViewModel = null;
            }

            await NavigationService.NavigateToPreviousPage();
        }

        private async Task CheckCampaignCodeAsync()
        {
            IsBusy = true;

            // The && short-circuits, so Validate and its possible rewrite of the value run only
            // when the code differs from the last one sent. For example, checking "ABC12" twice in
            // a row sends one request.
            if (this.SetCampaignCode != this.CampaignCode.Value && Validate())
            {
                try
                {
                    var parameter = new CampaignCodeRequestModel
                    {
                        CampaignCode = this.CampaignCode.Value
                    };
                    var response = await this.campaignCodeService.GetCampaignCodeInfoNoAuthAsync(parameter);
                    var result = response.ResponseHeader.ReturnCode;
                    var errorCode = response.ResponseHeader.ErrorCode;

                    // A warning termination is handled like success, so the campaign details are
                    // shown in both cases.
                    if (result == ResponseType.Success.Value || result == ResponseType.WarningTermination.Value)
                    {
                        this.CampaignName = response.ResponseData.CampaignCodeName;
                        this.NavigationURL = response.ResponseData.TransitionUrl;
                        this.UrlDisplayMethod = response.ResponseData.Display;
                        this.ApplicationKeyword = response.ResponseData.ApplicationKeyword;

                        if (response.ResponseData.ApplicationKeywordDisplay == INCLUD_APPLICATIONKEYWORD)
                        {
                            this.IsIncludedApplicationKeyword = true;
                        }
                        else
                        {
                            this.IsIncludedApplicationKeyword = false;
                        }

                        // A name containing the literal text ¥n or a real newline is shown on two
                        // rows: ¥n is replaced by a newline and the height becomes 63. For
                        // example, "Spring¥nSale" becomes two lines, while "Sale" keeps height 40.
                        if (this.CampaignName.Contains(@"¥n") || this.CampaignName.Contains("\n"))
                        {
                            this.CampaignName = this.CampaignName.Replace(@"¥n", "\n");
                            this.CampaignNameHeight = TWO_ROW_HEIGHT;
                        }
                        else
                        {
                            this.CampaignNameHeight = ONE_ROW_HEIGHT;
                        }
                        // Satisfies the condition in NavigateToURLPageCommand's canExecute.
                        this.IsCheckedCampaignCode = true;
                        await Task.Delay(1);

                        await helper.MeasureEvent(eventNameCheck, CampaignCode.Value, IsLogin);
                    }
                    else if (result == ResponseType.AbnormalTermination.Value && errorCode == Const.INVALID_ERRORCODE)
                    {
                        // Only these two abnormal error codes set a message; any other result
                        // leaves the displayed values as they were.
                        this.ErrorMessage = Const.INVALID_CAMPAIGNCODE_MESSEAGE;
                        this.IsCheckedCampaignCode = false;
                    }
                    else if (result == ResponseType.AbnormalTermination.Value && errorCode == Const.OUT_OF_TERM_ERRORCODE)
                    {
                        this.ErrorMessage = Const.OUT_OF_TERM_CAMPAIGNCODE_MESSEAGE;
                        this.IsCheckedCampaignCode = false;
                    }
                    // Recorded for every answered request, including error results, so sending the
                    // same code is skipped until it changes. An exception bypasses this line,
                    // which lets the same code be retried.
                    this.setCampaignCode = this.CampaignCode.Value;
                }
                catch (Exception exception)
                {
                    this.ErrorMessage = string.Empty;
                    this.IsCheckedCampaignCode = false;
                    await this.HandleException(exception, true);
                }
                finally
                {
                    IsBusy = false;
                }
            }
            // Resets IsBusy when the request was skipped; on the request path the finally block
            // has already done so.
            IsBusy = false;
        }

        private async Task CopyApplicationKeywordAsync()
        {
            var clipBoardService = DependencyService.Get<IClipBoardService>();

            // Copies the keyword from the last successful check. After InitializeAsync it is null
            // until a check succeeds.
            clipBoardService.Copy(CLIPBOARD_TITLE, this.applicationKeyword);
            await AppEssentialService.DisplayAlert(null, Const.COPY_COMPLETION_MESSEAGE, Const.POPUP_OK);
        }

        private async Task NavigateToURLPageAsync()
        {
            try
            {
                // The entry event is measured at most once per 5 seconds: isSending is set, and a
                // background task clears it after 5000 ms. The confirmation dialog still appears
                // on every tap.
                if (!this.isSending)
                {
                    await helper.MeasureEvent(eventNameEnt, CampaignCode.Value, IsLogin);
                    this.isSending = true;
                    _ = Task.Run(async () =>
                    {
                        await Task.Delay(5000);
                        this.isSending = false;
                    });
                }
                
                bool result = await AppEssentialService.DisplayAlert(null, Const.MESSAGE_WHEN_TRANSITIONING_TO_CAMPAIGN, Const.POPUP_ACCEPT, Const.POPUP_REJECT, false);

                // The yes event is measured only after the page has been opened.
                if (result)
                {
                    await OpenURLpageAsync();
                    await helper.MeasureEvent(eventNameYes, CampaignCode.Value, IsLogin);
                }
            }
            catch (Exception exception)
            {
                await HandleException(exception, true);
            }

        }

        private bool Validate()
        {
            // A null or empty code is invalid, and nothing is rewritten.
            if (!string.IsNullOrEmpty(campaignCode.Value))
            {
                var value = this.CampaignCode.Value;
                bool isHalfWidthCheck = CommonUtil.AllHalfNumCheck(value);
                // Length is measured on the value before any rewrite. For example, "abc" fails at
                // 3 characters, while "ABC123" passes at 6.
                bool isLengthCheck = value.Length >= CAMPAIGNCODE_MIN_LENGTH && value.Length <= CAMPAIGNCODE_MAX_LENGTH;
                // When the CommonUtil check fails, the value is replaced with
                // ReplaceLowercaseLetters's result. This call still returns false because
                // isHalfWidthCheck was computed from the original text; the next validation sees
                // the rewritten value.
                if (!isHalfWidthCheck)
                {
                    this.CampaignCode.Value = CommonUtil.ReplaceLowercaseLetters(value);
                }                
                // ValidatableObject's own check; its rule list holds the
                // IsHalfWidthAlphanumericCharRule added in AddValidations.
                bool isIsHalfWidthAlphanumericCharRule = campaignCode.Validate();

                if (isHalfWidthCheck && isLengthCheck && isIsHalfWidthAlphanumericCharRule)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        
        private async Task OpenURLpageAsync()
        {
            // "1" opens the external browser with its title shown. Any other value, including
            // null, opens the link in the app's web view.
            if (this.UrlDisplayMethod == OPEN_OSBROWSER)
            {
                await AppEssentialService.OpenAsync(this.navigationURL, new Microsoft.Maui.ApplicationModel.BrowserLaunchOptions()
                {
                    LaunchMode = Microsoft.Maui.ApplicationModel.BrowserLaunchMode.External,
                    TitleMode = Microsoft.Maui.ApplicationModel.BrowserTitleMode.Show
                });

            }
            else
            {
                var navigationData = new WebViewRequestModel
                {
                    ContentUrl = this.navigationURL
                };
                await AppEssentialService.ShowWebViewAsync(navigationData, NavigationService, false);
            }
        }

        private void AddValidations()
        {
            // The only rule on CampaignCode; Validate checks length and the CommonUtil condition
            // itself.
            this.campaignCode.Validations.Add(new IsHalfWidthAlphanumericCharRule<string>());
        }
    }
}
