/*
 * Drives the home screen banner area. SetModel hands in the banner set, the displayed child, a
 * popup callback and a measurement helper. InitializeAsync then sorts the banners and chooses
 * whether to hide the area, show one banner image, or show a carousel, calling view-supplied
 * callbacks along the way. A tap goes through one of the two commands into
 * OpenLinkFromBannerAsync. That method may first ask for member confirmation, then opens a
 * community page or a web view, reacts to the returned hierarchy code, and finally records a
 * banner measurement event. CarouselBannerData wraps each banner with a per-item activation flag
 * for the carousel.
 */
namespace ParentsApp.ViewModels.Home.BannerArea
{
    using ParentsApp.Common;
    using ParentsApp.Extensions;
    using ParentsApp.Helpers;
    using ParentsApp.Models;
    using ParentsApp.Models.Banner;
    using ParentsApp.Models.Education;
    using ParentsApp.Models.Family;
    using ParentsApp.Models.Password;
    using ParentsApp.Models.SetBanner;
    using ParentsApp.Services;
    using ParentsApp.Services.AppCache;
    using ParentsApp.Services.Crashlytics;
    using ParentsApp.Services.Education;
    using ParentsApp.Services.FamilyKey;
    using ParentsApp.Services.Settings;
    using ParentsApp.ViewModelHelpers;
    using ParentsApp.ViewModels.Base;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Microsoft.Maui.Controls;
    using DependencyService = Microsoft.Maui.Controls.DependencyService;
    using ParentsApp.Models.Types;
    using ParentsApp.Models.Messenger;
    using CommunityToolkit.Mvvm.Messaging;

    public class HomeBannerAreaViewModel : TappableViewModel
    {
        /// <summary>
        /// Event name sent with the banner measurement at the end of OpenLinkFromBannerAsync.
        /// </summary>
        private const string BannerEventName = "event_home_banner_detail";
        /// <summary>
        /// Event name measured only when opening the web view returns hierarchy "1" or "2".
        /// </summary>
        private const string WebviewEventName = "webview_8.1.0";

        /// <summary>
        /// Passed as the display-location value in the banner measurement event.
        /// </summary>
        private const string BannerDisplayLocationTop = "1";

        #region メンバ変数
        /// <summary>
        /// Measurement helper supplied through SetModel; OpenLinkFromBannerAsync calls it, so
        /// SetModel must run before any banner tap.
        /// </summary>
        private HomeViewModelHelper _helper;
        private bool isHomeBannerArea = true;
        private bool isCarouselView = true;
        /// <summary>
        /// Ensures AdjustBannerMarginAction runs on the first InitializeAsync call where it is set,
        /// not on later re-initializations.
        /// </summary>
        private bool isViewInitialized;

        private string bannerOneUrl;
        private ObservableCollection<CarouselBannerData> carouselBannerList;
        private CarouselBannerData currentBanner;

        /// <summary>
        /// Banner set from SetModel; when it is still null at initialize, the whole area is hidden.
        /// </summary>
        private SetBannerModel _setBannerModel;
        /// <summary>
        /// Banner opened by OpenLinkFromBannerOneCommand; it is assigned only when the set holds
        /// exactly one banner.
        /// </summary>
        private BannerModel _bannerOneModel;
        /// <summary>
        /// Displayed child; its school year, customer number and registration status feed the
        /// content URL and the web view calls.
        /// </summary>
        private ChildKeyInfoModel _child;
        private IFamilyKeyService _familyKeyService;
        private IEducationService _educationService;
        private Action _showPasswordPopup;

        /// <summary>
        /// View callbacks. RefreshBannerAreaAction, and SetPeekAreaInsetsAction on iOS, are invoked
        /// without null checks when there are two or more banners. StartAutoScroll is invoked the
        /// same way by BannerLocationInit, so each must be set before its path runs.
        /// </summary>
        public Action RefreshBannerAreaAction;
        public Action AdjustBannerMarginAction;
        public Action<double> SetPeekAreaInsetsAction;
        public Action StartAutoScroll;
        #endregion

        #region プロパティ

        public bool IsHomeBannerArea
        {
            get { return this.isHomeBannerArea; }
            set
            {
                this.isHomeBannerArea = value;
                RaisePropertyChanged(() => this.IsHomeBannerArea);
            }
        }

        public bool IsCarouselView
        {
            get { return this.isCarouselView; }
            set
            {
                this.isCarouselView = value;
                RaisePropertyChanged(() => this.IsCarouselView);
            }
        }

        public string BannerOneUrl
        {
            get { return this.bannerOneUrl; }
            set
            {
                this.bannerOneUrl = value;
                RaisePropertyChanged(() => this.BannerOneUrl);
            }
        }

        /// <summary>
        /// Auto-play interval, parsed from the banner set's DisplaySeconds text during initialize;
        /// a non-integer value makes int.Parse throw out of InitializeAsync.
        /// </summary>
        public int DisplaySeconds { get; private set; }


        public ObservableCollection<CarouselBannerData> CarouselBannerList
        {
            get { return this.carouselBannerList; }
            set
            {
                this.carouselBannerList = value;
                RaisePropertyChanged(() => this.CarouselBannerList);
            }
        }

        public CarouselBannerData CurrentBanner
        {
            get { return this.currentBanner; }
            set
            {
                this.currentBanner = value;
                RaisePropertyChanged(() => this.CurrentBanner);
            }
        }

        public ICommand OpenLinkFromBannerCommand => new Command<BannerModel>(
            async (item) =>
            {
                // Only the banner currently shown in the carousel reacts. A tap carrying any other
                // item's model, or arriving before CurrentBanner is set, is ignored.
                if (item != this.currentBanner?.Banner)
                {
                    return;
                }

                // IsTapped stays true across the awaited navigation, and the CanExecute delegate
                // reads it to refuse further taps.
                this.IsTapped = true;
                // Cleared on every tap so the member-confirmation check in OpenLinkFromBannerAsync
                // is evaluated again for this tap.
                AppCacheService.IsFinishedMemberLogin = false;

                await OpenLinkFromBannerAsync(item);

                ((Command)this.OpenLinkFromBannerCommand).ChangeCanExecute();
                this.IsTapped = false;
            },
            (item) =>
            {
                return !this.IsTapped;
            });

        public ICommand OpenLinkFromBannerOneCommand => new Command(
            async () =>
            {
                this.IsTapped = true;

                // The single-banner layout has no carousel selection, so the stored single model
                // is used directly; if it is null, OpenLinkFromBannerAsync returns at once.
                await OpenLinkFromBannerAsync(this._bannerOneModel);

                ((Command)this.OpenLinkFromBannerOneCommand).ChangeCanExecute();
                this.IsTapped = false;
            },
            () =>
            {
                return !this.IsTapped;
            });
        #endregion

        #region メソッド

        /// <summary>
        /// InitializeAsync
        /// </summary>
        /// <param name="navigationData">navigationData</param>
        /// <returns>非同期処理</returns>
        public override async System.Threading.Tasks.Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);
            // Services are resolved on every call; the tap handling uses them later, so a tap
            // before InitializeAsync would find them unset.
            this._familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
            this._educationService = ViewModelLocator.Resolve<IEducationService>();

            // If the action is still null, the adjustment is retried on a later call because the
            // flag stays false.
            if (!isViewInitialized && AdjustBannerMarginAction != null)
            {
                // Android時にのみビュー要素のマージンを初期化時に調整する
                AdjustBannerMarginAction.Invoke();
                isViewInitialized = true;
            }

            // SetModel must have been called first; otherwise the area is hidden and nothing else
            // is set up.
            if (this._setBannerModel == null)
            {
                this.IsHomeBannerArea = false;
                return;
            }

            // 自動再生秒数を取得
            this.DisplaySeconds = int.Parse(this._setBannerModel.DisplaySeconds);

            // バナーをBanner.DisplayOrder（ローカル：カルーセル上の優先順位。数字が小さいほど先）の昇順で並び変える。
            var bannerList = this._setBannerModel.BannerList.OrderBy((x) => { return x.DisplayOrder; }).Select(x => new CarouselBannerData(x)).ToObservableCollection();

            // Banners are ordered by DisplayOrder ascending first. For example, orders 2, 1, 3
            // become 1, 2, 3 and take the carousel path. One banner is shown as a single image
            // bound to BannerOneUrl, and none hides the area.
            switch (bannerList.Count)
            {
                case 0:
                    this.IsHomeBannerArea = false;
                    return;
                case 1:
                    this.IsHomeBannerArea = true;
                    IsCarouselView = false;
                    BannerOneUrl = bannerList[0].Banner.BannerUrl;
                    _bannerOneModel = bannerList[0].Banner;
                    break;
                default:
                {
                    this.IsHomeBannerArea = true;
                    IsCarouselView = true;

                    // 複数件の場合描画更新
                    if (DeviceUtils.IsAndroid())
                    {
                        // Android: the list is cleared and the view refreshed before the new list
                        // arrives, with short delays between the changes. Items are flagged active
                        // 500 ms after the list is assigned.
                        CarouselBannerList = null;
                        RefreshBannerAreaAction.Invoke();
                        await Task.Delay(100);
                        CarouselBannerList = bannerList;
                        await Task.Delay(500);
                        ActiveBannerImage();
                    }
                    else if (DeviceUtils.IsIOS())
                    {
                        // iOS: the view is refreshed and the peek inset set to 25 before
                        // assigning. Setting null first raises a separate change, so the bound
                        // carousel drops its old list before it receives the new one.
                        RefreshBannerAreaAction.Invoke();
                        SetPeekAreaInsetsAction.Invoke(25);
                        await Task.Delay(500);
                        CarouselBannerList = null;
                        CarouselBannerList = bannerList;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Stores the inputs that InitializeAsync and OpenLinkFromBannerAsync read; call it before
        /// InitializeAsync.
        /// </summary>
        public void SetModel(SetBannerModel model, ChildKeyInfoModel child, Action showPasswordPopup, HomeViewModelHelper helper)
        {
            this._setBannerModel = model;
            this._child = child;
            this._showPasswordPopup = showPasswordPopup;
            this._helper = helper;
        }

        /// <summary>
        /// Sets IsActiveBannerImage on every carousel item; does nothing when the list is null or
        /// empty.
        /// </summary>
        public void ActiveBannerImage()
        {
            if (CarouselBannerList == null)
            {
                return;
            }
            if (CarouselBannerList.Count == 0)
            {
                return;
            }
            foreach (var item in CarouselBannerList)
            {
                item.IsActiveBannerImage = true;
            }
        }

        /// <summary>
        /// Asks the view to start auto scrolling; StartAutoScroll must be set because it is invoked
        /// without a null check.
        /// </summary>
        public void BannerLocationInit()
        {
            StartAutoScroll.Invoke();
        }

        /// <summary>
        /// バナー遷移処理（スライダー/オーバーレイ共通）
        /// </summary>
        public async Task OpenLinkFromBannerAsync(BannerModel model)
        {
            // A null banner, such as the single-banner model before one is assigned, is ignored.
            if (model == null)
            {
                return;
            }
            try
            {
                string parentSerial = await this.GetParentSerialAsync();
                // The community URL carries the parent serial and transit=app as extra query
                // parameters added by UriHelper.CombineQuery.
                string communityUrl = UriHelper.CombineQuery(model.LinkURL, $"s_app_id={parentSerial}&transit=app");

                // 会員アシストコード表示区分がオンになっている場合には
                if (model.MemberCoordinationFlag == Const.DISPLAY_MEMBER_CHILD_LOGIN_DIALOG && !AppCacheService.IsFinishedMemberLogin)
                {
                    // Retry callback for the confirmation dialogs. It re-enters this method with
                    // the same banner, so the member checks are evaluated again before navigating.
                    async void MemberAssistAction()
                    {
                        await OpenLinkFromBannerAsync(model);
                    }

                    // Without authentication, account and member confirmation are both requested.
                    // With authentication, only a child not registered as a member is asked to
                    // confirm. Either dialog path returns early, so no measurement is recorded for
                    // that tap.
                    if (AppCacheService.IsNoAuth)
                    {
                        await CommonUtil.BannerConfirmAccountAndMemberAsync(model, MemberAssistAction);
                        return;
                    }
                    else
                    {
                        IFamilyKeyService familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
                        ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

                        var keyInfo = await familyKeyService.PopFamilyKeyInfoAsync();
                        // Reads the child at index SettingsService.DisplayChildren in freshly
                        // popped family key info and compares its status with the RegisterMember
                        // value as text.
                        var isMemberApproved = keyInfo.Children[settingsService.DisplayChildren]
                            .RegistrationStatus == ((int)RegistrationStatusType.RegisterMember).ToString();
                        if (!isMemberApproved)
                        {
                            await CommonUtil.BannerConfirmMemberAsync(model, MemberAssistAction);
                            return;
                        }
                    }
                }

                // ナビゲーション開始
                if (!await this.NavigationService.NavigateToCommunityIfNeeded(communityUrl,
                        "home",
                        isModal: false))
                {
                    // Reached only when NavigateToCommunityIfNeeded reports that it did not
                    // navigate. The content URL adds the viewer type, the child's school year, the
                    // parent serial and transit=app.
                    var contentUrl = UriHelper.CombineQuery(model.LinkURL,
                        $"{Const.QUERY_PARAM_KEY_VIEWER}={model.WindowType}&gnn={_child.SchoolYear}&s_app_id={parentSerial}&transit=app");

                    // The content id is read back from the link's query; an empty id gives null
                    // education info and turns article favorites off.
                    var contentId = UriHelper.GetQueryValue(contentUrl, Const.QUERY_PARAM_KEY_CONTENT_ID);
                    var educationInfo = await GetEducationInfo(contentId);

                    string hierarchy;
                    // Both branches build the same request. The comment branch also adds a comment
                    // modal opened at the section and sorted by like count, and uses the
                    // comment-capable opener.
                    if (CommentUtil.IsCommentDisplay(educationInfo?.IsCommentDisplay))
                    {
                        var request = new WebViewRequestModel
                        {
                            ContentUrl = contentUrl,
                            ContentSerial = model.BannerID,
                            ContentTitle = model.BannerTitle,
                            EducationInfoContentSerial = contentId,
                            UseArticleFavorite = !string.IsNullOrEmpty(contentId),
                            IsFavoriteArticle = educationInfo?.IsFavorite ?? false,
                            FavoriteChangeAction = (isFavorite) =>
                            {
                                // A favorite change updates the cached info and broadcasts the new
                                // state by content id; nothing happens when the info could not be
                                // loaded.
                                if (educationInfo != null)
                                {
                                    educationInfo.IsFavorite = isFavorite;

                                    WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage(
                                        new(contentId, isFavorite)));
                                }
                            },
                            CommentRequestModel = new()
                            {
                                DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                                SortStatus = CommentSortStatusEnum.LikeCount
                            }
                        };

                        hierarchy = await AppEssentialService.OpenBrowserOrCommentWebViewAsync(request, _child.CustomerNumber, _child.RegistrationStatus, NavigationService);
                    }
                    else
                    {
                        var request = new WebViewRequestModel
                        {
                            ContentUrl = contentUrl,
                            ContentSerial = model.BannerID,
                            ContentTitle = model.BannerTitle,
                            EducationInfoContentSerial = contentId,
                            UseArticleFavorite = !string.IsNullOrEmpty(contentId),
                            IsFavoriteArticle = educationInfo?.IsFavorite ?? false,
                            FavoriteChangeAction = (isFavorite) =>
                            {
                                if (educationInfo != null)
                                {
                                    educationInfo.IsFavorite = isFavorite;

                                    WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage(
                                        new(contentId, isFavorite)));
                                }
                            },
                        };

                        hierarchy = await AppEssentialService.OpenBrowserOrWebViewAsync(request,
                            _child.CustomerNumber, _child.RegistrationStatus, NavigationService);
                    }

                    // The hierarchy code decides the follow-up. "3" or "6" opens a password modal
                    // whose callback retries this banner, "1" or "2" records the web view event,
                    // and any other value does nothing more.
                    switch (hierarchy)
                    {
                        case "3":
                        case "6":
                            {
                                // パスワード入力画面へ遷移
                                await ModalService.ShowPasswordModal(
                                    new PasswordPopupRequestModel()
                                    {
                                        CustomerNumber = this._child.CustomerNumber,
                                        Origin = PasswordPopupOriginEnum.PhotoNews,
                                        ReturnCode = hierarchy,
                                        Item = model,
                                        URL = contentUrl,
                                        CallbackAction =
                                            async () => { await this.OpenLinkFromBannerAsync(model); }
                                    });
                                break;
                            }
                        case "2":
                        case "1":
                            {
                                // 計測イベントが必要な場合は、hierarchy が 1 、 2 の時
                                await this._helper.MeasureEvent(contentUrl, WebviewEventName);
                                break;
                            }
                    }
                }

                // 計測
                var fkInfo = await GetMesureInfoAsync();

                // Measurement data comes from the displayed child's family key record;
                // GetMesureInfoAsync supplies a fallback source.
                string childSerial = fkInfo.Children[SettingsService.DisplayChildren].ChildSerial;
                string styleCode = fkInfo.Children[SettingsService.DisplayChildren].StyleCode;
                string productLineCode;
                // Without authentication, the product line code is derived from the child's school
                // year instead of read from the record.
                if (!AppCacheService.IsNoAuth)
                {
                    productLineCode = fkInfo.Children[SettingsService.DisplayChildren].ProductLineCode;
                }
                else
                {
                    productLineCode = SchoolYearType.ConvertToProductLineCode(fkInfo.Children[SettingsService.DisplayChildren].SchoolYear).ToString();
                }

                // クエリ文字列を除いたURLを取得
                var linkUrl = string.Empty;
                // The measured URL drops the query, so a link a/b?c=1 is logged as a/b; a null
                // link is logged as an empty string.
                if (model.LinkURL != null)
                {
                    var urlIndex = model.LinkURL.IndexOf("?");
                    if (urlIndex >= 0)
                    {
                        linkUrl = model.LinkURL.Substring(0, urlIndex);
                    }
                    else
                    {
                        linkUrl = model.LinkURL;
                    }
                }

                await _helper.BannerArticleMeasureEvent(BannerEventName, model.BannerID,
                    _setBannerModel.SetBannerID,
                    model.BannerTitle, linkUrl,
                    BannerDisplayLocationTop, model.DisplayOrder,
                    productLineCode, styleCode, childSerial,
                    !AppCacheService.IsNoAuth,
                    model.ApproachTagMeasurementList);
            }
            catch (Exception ex)
            {
                // Any failure in fetching serials, navigation or measurement ends here, after
                // whatever steps had already run.
                await this.HandleException(ex);
            }
        }

        /// <summary>
        /// Prefers GetFamilyKeyInfoAsync and falls back to PopFamilyKeyInfoAsync if that throws; a
        /// failure in the fallback propagates to the caller's catch.
        /// </summary>
        private async Task<FamilyKeyInfoResponseDataModel> GetMesureInfoAsync()
        {
            FamilyKeyInfoResponseDataModel info;
            try
            {
                info = await AccountUtil.GetFamilyKeyInfoAsync();
            }
            catch
            {
                info = await AccountUtil.PopFamilyKeyInfoAsync();
            }

            return info;
        }

        /// <summary>
        /// Unauthenticated users use the serial kept in settings. Others take ParentSerial from the
        /// family key service, which InitializeAsync must have resolved.
        /// </summary>
        private async Task<string> GetParentSerialAsync()
        {
            if (AppCacheService.IsNoAuth)
            {
                return SettingsService.NoAuthParentSerial;
            }

            FamilyKeyInfoResponseDataModel familyData = await this._familyKeyService.PopFamilyKeyInfoAsync();
            return familyData.ParentSerial;
        }

        /// <summary>
        /// Returns null for an empty id or on any failure, and records the failure to Crashlytics
        /// when that service is registered. Callers treat null as having no article info.
        /// </summary>
        private async Task<EducationInfoModel> GetEducationInfo(string contentId)
        {
            if (string.IsNullOrEmpty(contentId)) return null;

            try
            {
                var request = new EducationInfoDetailRequestModel() { ContentSerial = contentId };

                if (AppCacheService.IsNoAuth)
                {
                    return await _educationService.GetEducationInfoDetailNoAuthAsync(request);
                }

                // Authenticated requests pass the current session id, or null when there is no
                // session.
                return await _educationService.GetEducationInfoDetailAsync(request, Session?.Id);
            }
            catch (Exception exception)
            {
                DependencyService.Get<ICrashlyticsService>()?.RecordException(exception);
                return null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Carousel item wrapper holding one banner and its IsActiveBannerImage flag; the flag starts
    /// false until ActiveBannerImage sets it.
    /// </summary>
    public class CarouselBannerData : ViewModelBase
    {
        private bool isActiveBannerImage;
        private BannerModel banner;

        public CarouselBannerData(BannerModel model)
        {
            this.Banner = model;
        }

        public bool IsActiveBannerImage
        {
            get { return this.isActiveBannerImage; }
            set
            {
                this.isActiveBannerImage = value;
                RaisePropertyChanged(() => this.IsActiveBannerImage);
            }
        }

        public BannerModel Banner
        {
            get { return this.banner; }
            set
            {
                this.banner = value;
                RaisePropertyChanged(() => this.Banner);
            }
        }
    }
}
