/*
 * Shows one news item and opens the links inside it. InitializeAsync takes a
 * NewsDetailViewModelData payload, picks the current child, fetches the item through the
 * authenticated or no-auth news API, wraps its HTML content into a web view source and registers a
 * messenger handler for tapped links. Each tapped link goes through ShowOsBrowserOrWebViewAsync,
 * which routes it to the community, the connection-talk flow, or a browser or web view with
 * favorite and comment options. When that open call returns "3" or "6", a child password popup
 * appears. RegisterChildPassword logs the child in and retries the same link, while
 * ClosePasswordPopup opens it without the child session. The popup state, the pending link and the
 * last return code are fields shared across these steps.
 */
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.News;
using ParentsApp.Models.Types;
using ParentsApp.Services.Auth;
using ParentsApp.Services.ChildAuth;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Education;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.News;
using ParentsApp.Services.Notification;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using System.Text;
using System.Windows.Input;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// Navigation payload read once by InitializeAsync; any other object passed as navigation data
    /// leaves the page without news content.
    /// </summary>
    public class NewsDetailViewModelData
    {
        /// <summary>
        /// Serial of the news item to fetch; it becomes the ContentSerial of the detail request.
        /// </summary>
        public string ContentSerial { get; set; }
        /// <summary>
        /// When true, the item is fetched through the no-auth API and the current child is not set
        /// up front.
        /// </summary>
        public bool IsOpenFromPush { get; set; }
        /// <summary>
        /// Handed unchanged to OnBackPage when the user leaves the page.
        /// </summary>
        public ClosedModalAfterAction AfterAction { get; set; }
        /// <summary>
        /// Child to use for opening links; when null, the first tapped link loads one from the
        /// stored family key info.
        /// </summary>
        public ChildKeyInfoModel Child { get; set; }
        /// <summary>
        /// Forwarded to every community, browser or web view opening call as their showWebViewModal
        /// argument.
        /// </summary>
        public bool ShowWebViewModal { get; set; }
    }

    public class NewsDetailViewModel : ViewModelBase
    {
        private readonly IFamilyKeyService familyKeyService;
        private readonly INewsService newsService;
        private readonly IAuthService authService;
        private readonly IChildAuthService childAuthService;
        private readonly IEducationService educationService;

        /// <summary>
        /// View id and name are passed together to both tracking calls at the end of
        /// InitializeAsync.
        /// </summary>
        private readonly string viewId = "14.1.3";
        private readonly string viewName = "information_detail";

        private static bool isFirstInitialize = true;

        private NewsModel news;
        private HtmlWebViewSource html;
        private bool isPasswordRequired;
        private string customerNumber;
        private string currentName;
        private ValidatableObject<string> password;
        /// <summary>
        /// Raw tapped link waiting for a password decision; ShowPasswordPopup sets it and both
        /// popup outcomes read it.
        /// </summary>
        private string tappedURL = string.Empty;
        /// <summary>
        /// Child whose customer number and registration status go to the open calls and the
        /// password popup.
        /// </summary>
        private ChildKeyInfoModel currentUser;
        private bool isTapped;
        private bool isValid;
        private bool isOpenFromPush;
        private bool isVisibleBackButton;
        private ClosedModalAfterAction afterAction;
        private bool showWebViewModal;
        /// <summary>
        /// Result of the last browser or web view open call; ClosePasswordPopup switches on it to
        /// decide how to reopen the link.
        /// </summary>
        private string openBrowserOrWebViewReturnCode;

        /// <summary>
        /// Services come from the container; the password validation rules are attached here so
        /// ValidatePassword can run before any page data arrives.
        /// </summary>
        public NewsDetailViewModel(
                IFamilyKeyService familyKeyService,
                INewsService newsService,
                IAuthService authService,
                IChildAuthService childAuthService,
                IEducationService educationService
            )
        {
            this.familyKeyService = familyKeyService;
            this.newsService = newsService;
            this.authService = authService;
            this.childAuthService = childAuthService;
            this.educationService = educationService;
            this.password = new ValidatableObject<string>();
            AddValidations();
        }

        public HtmlWebViewSource Html
        {
            get => html;
            set
            {
                html = value;
                RaisePropertyChanged(() => Html);
            }
        }

        public NewsModel News
        {
            get => news;
            set
            {
                news = value;
                RaisePropertyChanged(() => News);
            }
        }

        public bool IsPasswordRequired
        {
            get => isPasswordRequired;
            set
            {
                isPasswordRequired = value;
                RaisePropertyChanged(() => IsPasswordRequired);
            }
        }

        public string CustomerNumber
        {
            get => customerNumber;
            set
            {
                customerNumber = value;
                RaisePropertyChanged(() => CustomerNumber);
            }
        }

        public string CurrentName
        {
            get => currentName;
            set
            {
                currentName = value;
                RaisePropertyChanged(() => CurrentName);
            }
        }

        public ValidatableObject<string> Password
        {
            get => this.password;
            set
            {
                this.password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        public bool IsValid
        {
            get => isValid;
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public bool IsOpenFromPush
        {
            get => isOpenFromPush;
            set
            {
                isOpenFromPush = value;
                RaisePropertyChanged(() => IsOpenFromPush);
            }
        }

        public bool IsVisibleBackButton
        {
            get => isVisibleBackButton;
            set
            {
                isVisibleBackButton = value;
                RaisePropertyChanged(() => IsVisibleBackButton);
            }
        }

        /// <summary>
        /// Set by the page; BackPage calls it with the after-action from the navigation payload and
        /// does nothing when it is null.
        /// </summary>
        public Func<ClosedModalAfterAction, Task> OnBackPage { get; set; }

        /// <summary>
        /// IsTapped blocks a second tap while a login is in flight, and the button is enabled only
        /// after the password has passed validation.
        /// </summary>
        public ICommand RegisterPasswordCommand => new Command(async () =>
        {
            IsTapped = true;
            await RegisterChildPassword();
            (RegisterPasswordCommand as Command).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped && IsValid);

        public ICommand ClosePasswordPopupCommand => new Command(async () =>
        {
            IsTapped = true;
            await ClosePasswordPopup();
            (ClosePasswordPopupCommand as Command).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        /// <summary>
        /// Runs on each password edit: the rules fill the field's error state and IsValid gates the
        /// register command.
        /// </summary>
        public ICommand ValidatePasswordCommand => new Command(() =>
        {
            ValidatePassword();
            IsValid = Validate();
        });

        /// <summary>
        /// Opens the FAQ page with no parameter for users who forgot the child password.
        /// </summary>
        public ICommand PasswordReminderCommand => new Command(async () =>
        {
            IsTapped = true;
            await NavigateToFAQ(null);
            (PasswordReminderCommand as Command).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        /// <summary>
        /// Unlike the other commands, IsTapped is cleared before the can-execute refresh.
        /// </summary>
        public ICommand BackPageCommand => new Command(async () =>
        {
            IsTapped = true;
            await BackPage();
            IsTapped = false;
            (BackPageCommand as Command).ChangeCanExecute();
        }, () => !IsTapped);

        /// <summary>
        /// Any failure, including a null news result that makes News.Content throw, goes to
        /// HandleException, and the finally block still shows the back button and clears the busy
        /// flag.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            try
            {
                IsBusy = true;

                // Opening a news detail clears the app icon badge count.
                DependencyService.Get<INotificationService>().ClearBadge();

                if (navigationData is NewsDetailViewModelData navData)
                {
                    IsOpenFromPush = navData.IsOpenFromPush;
                    afterAction = navData.AfterAction;
                    showWebViewModal = navData.ShowWebViewModal;

                    // Push openings skip the child lookup; a later link tap loads the child lazily
                    // in ShowOsBrowserOrWebViewAsync.
                    if (!IsOpenFromPush)
                    {
                        await UpdateCurrentChild(navData.Child);
                    }

                    News = await GetNewsDetailAsync(navData.ContentSerial, IsOpenFromPush);
                    // The item's content is an HTML fragment, so it is wrapped in a full document
                    // with a device-width viewport, a 16px base font and 10px side padding before
                    // the web view shows it.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<html><head><meta name='viewport' content='width=device-width,initial-scale=1,minimum-scale=1'></head>");
                    sb.Append("<body style='font-size:16px;font-family:Hiragino Kaku Gothic Pro;'><div style='padding-left:10px;padding-right:10px;'>");
                    sb.Append(News.Content);
                    sb.Append("</div></body></html>");
                    Html = new HtmlWebViewSource { Html = sb.ToString() };

                    // Registered only after the content is set, so link taps are handled only once
                    // the page has content.
                    InitializeMessagingCenter();

                    TealiumSettings.TrackViewIdName(viewId, viewName);
                    DependencyService.Get<Services.Calmerex.ICalmerexService>().ViewIdName(viewId, viewName);
                }
            }
            catch (Exception e)
            {
                await HandleException(e, true);
            }
            finally
            {
                IsVisibleBackButton = true;
                IsBusy = false;
            }
        }

        /// <summary>
        /// A passed child wins; otherwise the child at index SettingsService.DisplayChildren in the
        /// stored family key info is used, so that index must be within the Children list.
        /// </summary>
        public async Task UpdateCurrentChild(ChildKeyInfoModel child = null)
        {
            if (child != null)
                currentUser = child;
            else
            {
                FamilyKeyInfoResponseDataModel familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                currentUser = familyKeyInfo.Children[SettingsService.DisplayChildren];
            }
        }

        /// <summary>
        /// No-auth users are marked locally by adding the serial to a stored list. Signed-in users
        /// trigger the authenticated detail request with their parent serial, and its response is
        /// discarded. Errors are recorded to Crashlytics when that service resolves and are
        /// otherwise dropped, so callers never see an exception.
        /// </summary>
        public async Task UpdateIsReadNews()
        {
            try
            {
                if (AppCacheService.IsNoAuth)
                {
                    AccountUtil.AddNoAuthReadNewsList(News?.Serial);
                    return;
                }

                FamilyKeyInfoResponseDataModel familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();

                NewsDetailRequestModel requestModel = new NewsDetailRequestModel
                {
                    ParentSerial = familyKeyInfo.ParentSerial,
                    ContentSerial = News?.Serial
                };
                await newsService.GetNewsItemAsync(requestModel, Session.Id);
            }
            catch (Exception ex)
            {
                ICrashlyticsService crashlyticsService = DependencyService.Resolve<ICrashlyticsService>();
                if (crashlyticsService == null)
                {
                    return;
                }

                crashlyticsService.RecordException(ex, null);
            }
        }

        /// <summary>
        /// The recipient is Application.Current rather than this view model, so an earlier handler
        /// is removed first. With it, only the latest registration receives
        /// NewsDetailLinkTabMessage; without it, Register would throw for an already registered
        /// recipient.
        /// </summary>
        public void InitializeMessagingCenter()
        {
            if (WeakReferenceMessenger.Default.IsRegistered<NewsDetailLinkTabMessage>(Microsoft.Maui.Controls.Application.Current))
            {
                WeakReferenceMessenger.Default.Unregister<NewsDetailLinkTabMessage>(Microsoft.Maui.Controls.Application.Current);
            }
            WeakReferenceMessenger.Default.Register<NewsDetailLinkTabMessage>(Microsoft.Maui.Controls.Application.Current, async (r, m) =>
            {
                await ShowOsBrowserOrWebViewAsync(m.Value);
            });
        }

        /// <summary>
        /// Rules run in order: an empty value gets the required message, then the format rule
        /// checks the value.
        /// </summary>
        private void AddValidations()
        {
            password.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.PASSWORD_VALIDATION_REQUIRED_ERROR,
            });
            password.Validations.Add(new PasswordZemiMemberRule<string>
            {
                ValidationMessage = Const.PASSWORD_VALIDATION_FORMAT_ERROR,
            });
        }

        /// <summary>
        /// Uses the no-auth endpoint when opened from a push or when the app is in no-auth mode.
        /// Both paths take the first news of the first response group and return null when the
        /// response, the group or its list is null or empty.
        /// </summary>
        private async Task<NewsModel> GetNewsDetailAsync(string contentSerial, bool isUsingNoAuthApi)
        {
            if (isUsingNoAuthApi || AppCacheService.IsNoAuth)
            {
                NewsDetailRequestModel requestModel = new NewsDetailRequestModel
                {
                    ContentSerial = contentSerial
                };

                var noAuthData = await newsService.GetNewsItemNoAuthAsync(requestModel);
                return noAuthData?.FirstOrDefault()?.News?.FirstOrDefault();
            }
            else
            {
                FamilyKeyInfoResponseDataModel familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();

                NewsDetailRequestModel requestModel = new NewsDetailRequestModel
                {
                    ParentSerial = familyKeyInfo.ParentSerial,
                    ContentSerial = contentSerial
                };

                var data = await newsService.GetNewsItemAsync(requestModel, Session.Id);
                return data?.FirstOrDefault()?.News?.FirstOrDefault();
            }
        }

        /// <summary>
        /// The flow resets any open popup, adds the parent serial and an app transit marker to the
        /// link's query, then tries community routing, then the connection-talk page. Only if
        /// neither handles the link does it open a browser or web view with favorite and comment
        /// options. A "3" or "6" result asks for the child password, but only while online.
        /// </summary>
        private async Task ShowOsBrowserOrWebViewAsync(string url)
        {
            try
            {
                FamilyKeyInfoResponseDataModel familyKeyInfo =
                    await AccountUtil.PopFamilyKeyInfoAsync();

                IsPasswordRequired = false;
                tappedURL = string.Empty;
                // contentUrl is used for opening, while the raw url is kept for the
                // connection-talk check and for the popup retry, so the query is not added twice
                // on retry.
                string contentUrl = UriHelper.CombineQuery(url, $"s_app_id={familyKeyInfo.ParentSerial}&transit=app");

                if (await NavigationService.NavigateToCommunityIfNeeded(contentUrl, "information",
                    showWebViewModal, isDisplayReviewDialog: false)) return;
                if (await IsConnectionTalkAndNavigate(url)) return;

                // Covers push openings, where InitializeAsync did not set a child.
                if (currentUser == null)
                    await UpdateCurrentChild();

                // Get education info for favorite state
                string contentId = UriHelper.GetQueryValue(contentUrl, Const.QUERY_PARAM_KEY_CONTENT_ID);
                // Returns null for a link without a content id or on a lookup failure; IsFavorite
                // then falls back to false and the comment check gets a null value.
                EducationInfoModel educationInfo = await GetEducationInfo(contentId);

                // The two requests differ only in CommentRequestModel, which opens the comment
                // section sorted by like count.
                if (CommentUtil.IsCommentDisplay(educationInfo?.IsCommentDisplay))
                {
                    var commentArticleRequest = new WebViewRequestModel
                    {
                        ContentUrl = contentUrl,
                        ContentSerial = contentId,
                        EducationInfoContentSerial = contentId,
                        UseArticleFavorite = !string.IsNullOrEmpty(contentId),
                        IsFavoriteArticle = educationInfo?.IsFavorite ?? false,
                        FavoriteChangeAction = isFavorite =>
                        {
                            // Favorite changes are broadcast only when the education lookup
                            // succeeded, so other screens update the state of that content id.
                            if (educationInfo != null)
                            {
                                WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((contentId, isFavorite)));
                            }
                        },
                        CommentRequestModel = new CommentWebViewRequestModel
                        {
                            DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                            SortStatus = CommentSortStatusEnum.LikeCount
                        }
                    };

                    openBrowserOrWebViewReturnCode = await AppEssentialService.OpenBrowserOrCommentWebViewAsync(
                        commentArticleRequest, currentUser.CustomerNumber,
                        currentUser.RegistrationStatus, NavigationService, showWebViewModal);
                }
                else
                {
                    var webViewRequest = new WebViewRequestModel
                    {
                        ContentUrl = contentUrl,
                        ContentSerial = contentId,
                        EducationInfoContentSerial = contentId,
                        UseArticleFavorite = !string.IsNullOrEmpty(contentId),
                        IsFavoriteArticle = educationInfo?.IsFavorite ?? false,
                        FavoriteChangeAction = isFavorite =>
                        {
                            if (educationInfo != null)
                            {
                                WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((contentId, isFavorite)));
                            }
                        }
                    };

                    openBrowserOrWebViewReturnCode = await AppEssentialService.OpenBrowserOrWebViewAsync(
                        webViewRequest, currentUser.CustomerNumber,
                        currentUser.RegistrationStatus, NavigationService, showWebViewModal);
                }

                // The code is kept in the field so ClosePasswordPopup can later reopen the link
                // the same way; other codes end the flow here.
                switch (openBrowserOrWebViewReturnCode)
                {
                    case "6":
                    case "3":
                        if (IsConnected)
                            ShowPasswordPopup(url);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Same check as ValidatePassword; the validate command calls both and uses this result for
        /// IsValid.
        /// </summary>
        private bool Validate() => ValidatePassword();

        private bool ValidatePassword()
        {
            // An empty value fails at once, without running the rules or setting their error
            // messages.
            return !string.IsNullOrEmpty(password.Value) && password.Validate();
        }

        /// <summary>
        /// Fills the popup with the current child's customer number and nickname and clears any old
        /// password. It stores the raw link so a successful login can retry it.
        /// </summary>
        private void ShowPasswordPopup(string url)
        {
            CustomerNumber = currentUser.CustomerNumber;
            CurrentName = currentUser.NickName;
            IsPasswordRequired = true;
            Password.Value = string.Empty;
            tappedURL = url;
        }

        /// <summary>
        /// Logs in with the child's customer number and the typed password and asks for a session
        /// to be created. On an OK result the child session is pushed and the same link is opened
        /// again; on a failed result or an exception the password is cleared for another try. The
        /// busy flag is cleared at the end in every case, since all exceptions inside are caught.
        /// </summary>
        private async Task RegisterChildPassword()
        {
            IsBusy = true;
            IsValid = ValidatePassword();
            if (IsValid)
            {
                try
                {
                    Dictionary<string, string> login = new Dictionary<string, string>
                    {
                        ["user_name"] = CustomerNumber,
                        ["user_password"] = Password.Value,
                        ["app_id"] = App.AppConfigs.AppId,
                        ["service_code"] = string.Empty,
                        ["create_session"] = "ON"
                    };

                    SessionResponseModel session = await authService.Login(login);
                    // Success is decided by comparing the result with AuthResultType.OK; any other
                    // value shows the child login error dialog for the result code.
                    if (session.Result == AuthResultType.OK.Value)
                    {
                        childAuthService.PushChildMemberSession(session);
                        IsPasswordRequired = false;
                        // Reenters the whole open flow, which resets tappedURL and can show the
                        // popup again if the open call returns "3" or "6" once more.
                        await ShowOsBrowserOrWebViewAsync(tappedURL);
                    }
                    else
                    {
                        await CommonUtil.DisplayDialogLoginChildError(session.ResultCode, false);
                        Password.Value = string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    await HandleException(ex, true);
                    Password.Value = string.Empty;
                }
            }

            IsBusy = false;
        }

        /// <summary>
        /// Runs when the user dismisses the popup without logging in, and opens the pending link
        /// anyway. Code "3" shows an in-app web view, with comments if the content allows them, and
        /// code "6" opens the external browser. The link must be combined before tappedURL is
        /// cleared, because the switch needs it.
        /// </summary>
        private async Task ClosePasswordPopup()
        {
            try
            {
                FamilyKeyInfoResponseDataModel familyKeyInfo =
                    await AccountUtil.PopFamilyKeyInfoAsync();

                IsPasswordRequired = false;
                string contentUrl = UriHelper.CombineQuery(tappedURL,
                    $"s_app_id={familyKeyInfo.ParentSerial}&transit=app");
                tappedURL = string.Empty;
                Password.Value = string.Empty;

                switch (openBrowserOrWebViewReturnCode)
                {
                    case "3":
                        {
                            string contentId = UriHelper.GetQueryValue(contentUrl, Const.QUERY_PARAM_KEY_CONTENT_ID);
                            EducationInfoModel educationInfo = await GetEducationInfo(contentId);

                            if (CommentUtil.IsCommentDisplay(educationInfo?.IsCommentDisplay))
                            {
                                var request = new WebViewRequestModel
                                {
                                    ContentUrl = contentUrl,
                                    EducationInfoContentSerial = contentId,
                                    UseArticleFavorite = !string.IsNullOrEmpty(contentId),
                                    IsFavoriteArticle = educationInfo?.IsFavorite ?? false,
                                    FavoriteChangeAction = isFavorite =>
                                    {
                                        if (educationInfo != null)
                                        {
                                            WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((contentId, isFavorite)));
                                        }
                                    },
                                    CommentRequestModel = new CommentWebViewRequestModel
                                    {
                                        DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                                        SortStatus = CommentSortStatusEnum.LikeCount
                                    }
                                };
                                // The last argument is always true here, regardless of the
                                // showWebViewModal value from the navigation payload.
                                await AppEssentialService.ShowCommentWebViewAsync(request, NavigationService, true);
                            }
                            else
                            {
                                var request = new WebViewRequestModel
                                {
                                    ContentUrl = contentUrl,
                                    EducationInfoContentSerial = contentId,
                                    UseArticleFavorite = !string.IsNullOrEmpty(contentId),
                                    IsFavoriteArticle = educationInfo?.IsFavorite ?? false,
                                    FavoriteChangeAction = isFavorite =>
                                    {
                                        if (educationInfo != null)
                                        {
                                            WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((contentId, isFavorite)));
                                        }
                                    }
                                };
                                await AppEssentialService.ShowWebViewAsync(request, NavigationService, true);
                            }
                            break;
                        }
                    case "6":
                        {
                            // External launch with the title bar shown hands the link to the
                            // system browser instead of an in-app view.
                            await AppEssentialService.OpenAsync(contentUrl, new BrowserLaunchOptions
                            {
                                LaunchMode = BrowserLaunchMode.External,
                                TitleMode = BrowserTitleMode.Show
                            });
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        private async Task BackPage()
        {
            if (OnBackPage != null)
            {
                await OnBackPage(afterAction);
            }
            else
            {
                await Task.CompletedTask;
            }
        }

        /// <summary>
        /// An empty or null content id returns null without a network call. Errors are recorded to
        /// Crashlytics when it resolves and become a null result, so callers treat the content as
        /// not favorite.
        /// </summary>
        private async Task<EducationInfoModel> GetEducationInfo(string contentId)
        {
            if (string.IsNullOrEmpty(contentId))
            {
                return null;
            }

            try
            {
                var request = new EducationInfoDetailRequestModel
                {
                    ContentSerial = contentId
                };

                if (AppCacheService.IsNoAuth)
                {
                    return await educationService.GetEducationInfoDetailNoAuthAsync(request);
                }
                else
                {
                    // Session may be null here; its id is then passed as null instead of throwing.
                    return await educationService.GetEducationInfoDetailAsync(request, Session?.Id);
                }
            }
            catch (Exception ex)
            {
                ICrashlyticsService crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(ex, null);
                return null;
            }
        }

        /// <summary>
        /// Returns true whenever the link is a connection-talk link, even if the user declines the
        /// registration prompt, so the caller stops routing it. The match drops the last character
        /// of the constant and checks that the link contains the rest.
        /// </summary>
        private async Task<bool> IsConnectionTalkAndNavigate(string url)
        {
            var plainUrl = Const.URL_CONNECTION_TALK[..^1];
            if (!url.Contains(plainUrl)) return false;

            if (AppCacheService.IsNoAuth)
            {
                // No-auth users cannot open connection talk; accepting the prompt records the
                // return destination and opens the first verification modal.
                if (await AppEssentialService.DisplayAlert(
                    Const.ACCOUNT_REGISTRATION_POPUP_TITLE,
                    Const.ACCOUNT_REGISTRATION_POPUP_COMMENT,
                    Const.POPUP_SETTINGS,
                    Const.DONT_DO_IT_NOW,
                    false))
                {
                    AppCacheService.TransitionDest = RegisterTransitionPage.ConnectionTalkNewsDetail;
                    await NavigationService.NavigateToNavigationModalAsync<FirstVerificationViewModel>(null);
                }
            }
            else
            {
                // Signed-in users go straight to the connection-talk page, with true passed as the
                // argument.
                await CommonWebViewUtil.OpenConnectionTalk(true);
            }
            return true;
        }
    }
}
