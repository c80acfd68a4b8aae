/*
 * Drives the recommended-articles tab of the home info area: it fetches education articles page by
 * page, turns them into a virtual-list cell sequence with banners at fixed positions, and opens
 * tapped articles or banners. The first page can be fetched early by PreloadInfoEvent into
 * responseData, which GetEducationList reuses while ScrollCount is still 0; RefreshViewModel
 * clears it and forces a rebuild. LoadNextInfoAsync appends further pages as the list nears its
 * end, up to 512 articles or until the server reports every record returned. Opening an item can
 * stop at member-login confirmation, a password modal, or navigation to the community, and
 * measurement events are recorded afterwards. Favorite changes are broadcast through
 * WeakReferenceMessenger, and the handler registered in the constructor copies them into the
 * cached response and the displayed cells.
 */
using System.Text.Json;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Libs.VirtualListView;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Models;
using ParentsApp.Models.Banner;
using ParentsApp.Models.Education;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Password;
using ParentsApp.Models.Measure;
using ParentsApp.Services;
using ParentsApp.ViewModels.Home.InfoArea.ListData;
using ParentsApp.Models.Types;
using ParentsApp.Models.SetBanner;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Education;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using Reactive.Bindings;
using ParentsApp.ViewModelHelpers;
using ParentsApp.Models.Auth;

namespace ParentsApp.ViewModels.Home.InfoArea;

public class InfoAreaPickupViewModel : BaseInfoAreaViewModel
{
    /// <summary>
    /// Keys compared with SetBannerModel.DisplayLocation in GetBannerModel: location 2 is placed at
    /// article index 3, location 3 after index 11 and location 4 after index 19.
    /// </summary>
    private const string BannerDisplayLocation2 = "2";
    private const string BannerDisplayLocation3 = "3";
    private const string BannerDisplayLocation4 = "4";
    /// <summary>
    /// LoadNextInfoAsync requests no further page once loadingInfo.DataCount reaches this many
    /// articles.
    /// </summary>
    private const int maxPickupInfoCount = 512;
    /// <summary>
    /// Page size sent with every article request, both the preload and each scroll page.
    /// </summary>
    private const int pickupInfoFirstFetchCount = 12;

    /// <summary>
    /// Bannerの１項目の画面比
    /// </summary>
    public static readonly double BANNER_HEIGHT_RATIO = 0.42;

    /// <summary>
    /// ２カラム表示の１項目の「まとめ横幅 / 画面横幅」
    /// </summary>
    private static readonly double TWO_CELL_WIDTH_RATIO = 2.3;

    /// <summary>
    /// ２カラム表示の１項目の縦横比
    /// </summary>
    private static readonly double TWO_CELL_HEIGHT_RATIO = 0.74;

    /// <summary>
    /// Heading cell used when at least one article came back; CreateNoArticleCollection uses
    /// TITLE_NO_ARTICLE instead.
    /// </summary>
    public static readonly string TITLE_HAS_ARTICLE = "あなたにオススメ";

    /// <summary>
    /// 教育記事のサービス
    /// </summary>
    IEducationService educationService;

    /// <summary>
    /// 子どもの切り替えフラグ
    /// </summary>
    public bool IsChildChanged { get; set; }

    /// <summary>
    /// 表示しているバナー情報
    /// </summary>
    private IEnumerable<SetBannerModel> _setBanners;

    /// <summary>
    /// ホーム画面のヘルパー
    /// </summary>
    private HomeViewModelHelper helper;

    /// <summary>
    /// 「わかる読む」教育記事情報
    /// </summary>
    private EducationInfoResponseDataModel responseData;

    ///<summary>
    ///showPasswordActionメソッドを再実行する為に定義
    ///</summary>
    public Action action;

    /// <summary>
    /// バナーリンクをひらくコマンド
    /// </summary>
    public AsyncReactiveCommand OpenBannerLinkCommand { get; } = new AsyncReactiveCommand();

    // 計測用イベント名
    private readonly string webviewEventName = "webview_8.1.0";
    /// <summary>
    /// Sent with helper.BannerArticleMeasureEvent for each banner open that gets past the
    /// member-login checks.
    /// </summary>
    private readonly string bannerEventName = "event_home_banner_detail";
    /// <summary>
    /// Sent with MeasureWebContentWithChild for each article open that gets past the member-login
    /// checks.
    /// </summary>
    private readonly string pickUpEventName = "event_home_info_detail";

    /// <summary>
    /// setBanners is enumerated in openBannerLink and queried in GetBannerModel, so it must not be
    /// null; it is kept as given and never reloaded here.
    /// </summary>
    public InfoAreaPickupViewModel(
        IEnumerable<SetBannerModel> setBanners,
        IAppCacheService appCacheService,
        ISettingsService settingsService,
        IEducationService educationService
    ) : base(appCacheService, settingsService)
    {
        _setBanners = setBanners;
        this.educationService = educationService;
        CategoryName = "オススメ";
        ListName = "PickupList";

        helper = new HomeViewModelHelper();

        // IsFinishedMemberLogin is cleared before every open so the member-login check runs again
        // for each tap. AsyncReactiveCommand cannot execute while its task runs, so the extra 200
        // ms delay keeps the command locked briefly after the open finishes. An item that is not
        // an EducationInfoModel becomes null and openPickUp returns at once.
        OpenItemCommand.Subscribe(async item =>
        {
            AppCacheService.IsFinishedMemberLogin = false;
            await openPickUp(item as EducationInfoModel);
            await Task.Delay(200);
        });

        // Same pattern as the article command; a non-BannerModel item becomes null and
        // openBannerLink returns immediately.
        OpenBannerLinkCommand.Subscribe(async item =>
        {
            AppCacheService.IsFinishedMemberLogin = false;
            await openBannerLink(item as BannerModel);
            await Task.Delay(200);
        });

        // WeakReferenceMessenger throws if the same recipient registers twice for one message
        // type, so registration is skipped when a handler already exists. The messenger holds the
        // recipient weakly.
        if (!WeakReferenceMessenger.Default.IsRegistered<UpdateContentFavoriteStateMessage>(this))
        {
            WeakReferenceMessenger.Default.Register<UpdateContentFavoriteStateMessage>(this, async (r, m) =>
            {
                try
                {
                    // The cached response is updated as well as the cells because GetEducationList
                    // reuses it for the first page, so a rebuilt list shows the new state.
                    if (responseData?.Educations != null)
                    {
                        foreach (var model in responseData.Educations.Where(x => x.ContentSerial == m.Value.ContentId))
                        {
                            model.IsFavorite = m.Value.IsMyfavorite;
                        }
                    }

                    if (Items != null)
                    {
                        foreach (var item in Items)
                        {
                            // One-column rows hold a single article; two-column rows hold a pair
                            // whose right side is null when the pair was built from the last
                            // article of a page.
                            if (item is PickUpOneCellData oneCellData)
                            {
                                if (oneCellData.CellData1.ContentSerial == m.Value.ContentId)
                                {
                                    oneCellData.CellData1.IsFavorite = m.Value.IsMyfavorite;
                                }
                            }
                            else if (item is PickUpTwoCellData twoCellData)
                            {
                                // Only one side of a pair is updated per message: the right side
                                // is checked only when the left side does not match.
                                if (twoCellData.CellData1.ContentSerial == m.Value.ContentId)
                                {
                                    twoCellData.CellData1.IsFavorite = m.Value.IsMyfavorite;
                                }
                                else if (twoCellData.CellData2?.ContentSerial == m.Value.ContentId)
                                {
                                    twoCellData.CellData2.IsFavorite = m.Value.IsMyfavorite;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions inside the handler go to HandleException, because an async
                    // handler has no caller to rethrow to.
                    await HandleException(ex);
                }
            });
        }
    }

    /// <summary>
    /// The list view and scroll position are reset before base initialization. After that the
    /// method either keeps the existing cells or builds the first page. IsBusy is set during the
    /// call, which makes LoadNextInfoAsync ignore scroll callbacks meanwhile.
    /// </summary>
    public override async Task InitializeAsync(object navigationData)
    {
        try
        {
            IsBusy = true;

            RefreshListView();
            RefreshListViewForIOS();
            InitScrollPos();

            // ちらつき回避用
            this.IsVisibleIndicator = responseData == null;

            await base.InitializeAsync(navigationData);

            // An early return keeps the current cells; the finally block still clears IsBusy and
            // the indicator.
            if (!IsListRefreshRequired && Items != null && Items.Count > 0)
            {
                return;
            }

            // Paging state is reset before the first page is built, since GetEducationList reuses
            // the preloaded response only while ScrollCount is 0.
            loadingInfo.Initialize();

            var items = await SetupPickUps();
            SetItemsForAdapter(items);
            IsListRefreshRequired = false;

            // For 500 ms after the list fills, LoadNextInfoAsync returns without fetching, so
            // index reports raised by the fresh layout do not start a second page. The Task.Run is
            // not awaited.
            loadingInfo.IsJustGotInfo = true;
            Task.Run(async () =>
            {
                await Task.Delay(500);
                loadingInfo.IsJustGotInfo = false;
            });
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
        finally
        {
            IsBusy = false;
            IsVisibleIndicator = false;
        }
    }

    /// <summary>
    /// The next InitializeAsync then skips the early return and fetches again, because the cached
    /// response is gone.
    /// </summary>
    public override void RefreshViewModel()
    {
        IsListRefreshRequired = true;
        responseData = null;
    }

    /// <summary>
    /// Called with the list index the view reports. A new page is loaded when the index is within 3
    /// of the article count. For example, with DataCount 12, an index of 9 or more triggers a
    /// fetch, while 8 does not.
    /// </summary>
    public override async Task LoadNextInfoAsync(int index)
    {
        try
        {
            // Ignored while another load runs or during the 500 ms window after a page arrived.
            if (loadingInfo.IsJustGotInfo || IsBusy)
            {
                return;
            }

            // Repeated reports of the same index do not start duplicate fetches.
            if (index == loadingInfo.PreIndex)
            {
                return;
            }

            loadingInfo.PreIndex = index;

            if (index >= loadingInfo.DataCount - 3 && loadingInfo.DataCount < maxPickupInfoCount && loadingInfo.IsAllReturnRecord == false)
            {
                IsBusy = true;
                IsVisibleIndicator = true;
                HomeInfoAreaViewModel.IsLoadingNext = true;
                // ScrollCount is incremented before the fetch so GetEducationList requests the
                // next page instead of reusing the preloaded first page.
                loadingInfo.ScrollCount++;
                await SetupNextPickUpInfos();
                // The view is told to reload only after the new cells have been appended to Items.
                OnReloadData?.Invoke();
                IsBusy = false;
            }
        }
        catch
        {
            // A failed page is not reported; IsBusy is reset so a later scroll can retry. PreIndex
            // already holds the index, so the same index will not retry.
            IsBusy = false;
        }
        finally
        {
            IsVisibleIndicator = false;
            // IsLoadingNext stays true for 500 ms after any call, including calls that fetched
            // nothing.
            Task.Run(async () =>
            {
                await Task.Delay(500);
                HomeInfoAreaViewModel.IsLoadingNext = false;
            });
        }
    }

    /// <summary>
    /// Fetches the first page ahead of display without building cells, only when the list is empty
    /// and nothing is cached. It uses a session from AuthService.PopSessionKey rather than the
    /// Session property used by later pages.
    /// </summary>
    public override async Task PreloadInfoEvent()
    {
        if (Items != null && Items.Count > 0)
        {
            return;
        }
        if (this.responseData is null)
        {
            loadingInfo.Initialize();
            SessionModel session = AuthService.PopSessionKey(true);
            this.responseData = await BaseInfoAreaEducationViewModel.GetEducationInfo(appCacheService, educationService, "99", pickupInfoFirstFetchCount, PrefCode, Child, loadingInfo.ScrollCount, session);
        }
    }

    /// <summary>
    /// Appends the app query, lets the community navigation handle the link if it applies, and runs
    /// the member-login gate. Non-community links then open in a web view, and a measurement event
    /// is recorded.
    /// </summary>
    private async Task openBannerLink(BannerModel model)
    {
        if (model is null)
        {
            return;
        }

        try
        {
            // The app query parameters are added before the community check so that check sees the
            // same link the app would open.
            string newLink = UriHelper.CombineQuery(model.LinkURL, $"s_app_id={ParentSerial}&transit=app");

            // For banners the community navigation runs before the member-login check, and the
            // check applies whether or not it navigated.
            var isNavigatedToCommunity = await NavigationService.NavigateToCommunityIfNeeded(newLink, "home", false, false);

            // Banners flagged for member-child login stop here until the login finishes. The retry
            // is stored in action, and both confirmation paths return before measurement.
            if (model.MemberCoordinationFlag == Const.DISPLAY_MEMBER_CHILD_LOGIN_DIALOG && !AppCacheService.IsFinishedMemberLogin)
            {
                action = async () => { await openBannerLink(model); };
                if (AppCacheService.IsNoAuth)
                {
                    await CommonUtil.BannerConfirmAccountAndMemberAsync(model, action);
                    return;
                }

                var key = await ViewModelLocator.Resolve<IFamilyKeyService>().PopFamilyKeyInfoAsync();
                // The displayed child is looked up by index in the family key. An out-of-range
                // index throws and ends in HandleException below.
                if (key.Children[settingsService.DisplayChildren].RegistrationStatus != ((int)RegistrationStatusType.Onboarded).ToString())
                {
                    await CommonUtil.BannerConfirmMemberAsync(model, action);
                    return;
                }
            }


            if (!isNavigatedToCommunity)
            {
                // Adds the viewer window type, the child's school year, the parent serial and the
                // transit marker to the banner link.
                var contentUrl = UriHelper.CombineQuery(model.LinkURL,
                        $"{Const.QUERY_PARAM_KEY_VIEWER}={model.WindowType}&gnn={Child.SchoolYear}" +
                        $"&s_app_id={ParentSerial}&transit=app");
                // The content id is read back from the combined link. When the link has none,
                // GetEducationInfo returns null and article favorites are turned off for this web
                // view.
                var contentId = UriHelper.GetQueryValue(contentUrl, Const.QUERY_PARAM_KEY_CONTENT_ID);

                var educationInfo = await GetEducationInfo(contentId);

                string returnCode;
                // Comment-enabled articles open the comment web view with the comment section open
                // and sorted by like count. Apart from that, the two request models are identical.
                if (CommentUtil.IsCommentDisplay(educationInfo?.IsCommentDisplay))
                {
                    var webViewRequestModel = new WebViewRequestModel
                    {
                        ContentUrl = contentUrl,
                        ContentSerial = model.BannerID,
                        ContentTitle = model.BannerTitle,
                        EducationInfoContentSerial = contentId,
                        UseArticleFavorite = !string.IsNullOrEmpty(contentId),
                        IsFavoriteArticle = educationInfo?.IsFavorite ?? false,
                        FavoriteChangeAction = isFavorite =>
                        {
                            // A favorite change is broadcast only when article details were found.
                            // The handler registered in the constructor receives the broadcast and
                            // updates the cached and displayed items.
                            if (educationInfo != null)
                            {
                                // お気に入りの状態を変更した場合、グローバルのState更新のメッセージを送る
                                WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((contentId, isFavorite)));
                            }
                        },
                        CommentRequestModel = new CommentWebViewRequestModel
                        {
                            DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                            SortStatus = CommentSortStatusEnum.LikeCount
                        },
                    };
                    returnCode = await AppEssentialService.OpenBrowserOrCommentWebViewAsync(
                    webViewRequestModel,
                    Child.CustomerNumber,
                    Child.RegistrationStatus,
                    NavigationService);
                }
                else
                {
                    var webViewRequestModel = new WebViewRequestModel
                    {
                        ContentUrl = contentUrl,
                        ContentSerial = model.BannerID,
                        ContentTitle = model.BannerTitle,
                        EducationInfoContentSerial = contentId,
                        UseArticleFavorite = !string.IsNullOrEmpty(contentId),
                        IsFavoriteArticle = educationInfo?.IsFavorite ?? false,
                        FavoriteChangeAction = isFavorite =>
                        {
                            if (educationInfo != null)
                            {
                                // お気に入りの状態を変更した場合、グローバルのState更新のメッセージを送る
                                WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((contentId, isFavorite)));
                            }
                        },
                    };
                    returnCode = await AppEssentialService.OpenBrowserOrWebViewAsync(
                    webViewRequestModel,
                    Child.CustomerNumber,
                    Child.RegistrationStatus,
                    NavigationService);
                }

                // Return codes 3 and 6 open the password modal, whose callback reruns this method
                // for the same banner. Codes 1 and 2 record the web view event. Any other code
                // does nothing further.
                switch (returnCode)
                {
                    case "3":
                    case "6":
                        await ModalService.ShowPasswordModal(new PasswordPopupRequestModel()
                        {
                            CustomerNumber = Child.CustomerNumber,
                            Origin = 5,
                            ReturnCode = returnCode,
                            Item = model,
                            URL = contentUrl,
                            CallbackAction = async () => { await openBannerLink(model); },
                        });
                        break;
                    case "2":
                    case "1":
                        await MeasureUtils.MeasureEvent(contentUrl, webviewEventName);
                        break;
                }
            }

            // This measurement block runs for every banner that passed the login gate, including
            // ones handed to the community navigation. The child's serial is passed in the
            // customer-number argument.
            string CustomerNumber = Child.ChildSerial;
            string StyleCode = Child.StyleCode;
            string ProductLineCode;
            // Without authentication, the product line code is derived from the child's school
            // year; otherwise the stored code is used.
            if (AppCacheService.IsNoAuth)
            {
                ProductLineCode = SchoolYearType.ConvertToProductLineCode(Child.SchoolYear).ToString();
            }
            else
            {
                ProductLineCode = Child.ProductLineCode;
            }
            // 何番目のバナーを開いたか
            string SetBannerID = string.Empty;
            string DisplayLocation = string.Empty;

            // Finds the set that contains the tapped banner by comparing with ==. If none matches,
            // both values stay empty; if several match, the last match wins.
            foreach (SetBannerModel setBanner in _setBanners)
            {
                foreach (BannerModel nBanner in setBanner.BannerList)
                {
                    if (nBanner == model)
                    {
                        SetBannerID = setBanner.SetBannerID;
                        DisplayLocation = setBanner.DisplayLocation;
                    }
                }
            }

            string BannerLinkUrl = string.Empty;

            // The query part is dropped for measurement. For example, a link of the form path?a=1
            // is reported as path, and a link without "?" is reported unchanged.
            if (model.LinkURL != null)
            {
                int index = model.LinkURL.IndexOf("?");
                if (index >= 0)
                {
                    BannerLinkUrl = model.LinkURL.Substring(0, index);
                }
                else
                {
                    BannerLinkUrl = model.LinkURL;
                }
            }

            await helper.BannerArticleMeasureEvent(bannerEventName, model.BannerID, SetBannerID,
                model.BannerTitle, BannerLinkUrl, DisplayLocation,
                model.DisplayOrder, ProductLineCode, StyleCode, CustomerNumber,
                !AppCacheService.IsNoAuth, model.ApproachTagMeasurementList);
            // This flag is set only on Android, after an open has been handled.
            if (DeviceUtils.IsAndroid())
            {
                IsIgnoreInitializeAsync = true;
            }
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
    }

    /// <summary>
    /// Returns null for an empty content id or on any failure, so callers treat missing details and
    /// errors alike. Failures are recorded to Crashlytics rather than rethrown.
    /// </summary>
    private async Task<EducationInfoModel> GetEducationInfo(string contentId)
    {
        if (string.IsNullOrEmpty(contentId))
        {
            return null;
        }

        try
        {
            var requestModel = new EducationInfoDetailRequestModel()
            {
                ContentSerial = contentId
            };

            // Unauthenticated users use the no-auth detail endpoint; others pass the current
            // session id, which may be null.
            if (AppCacheService.IsNoAuth)
            {
                return await educationService.GetEducationInfoDetailNoAuthAsync(requestModel);
            }

            return await educationService.GetEducationInfoDetailAsync(requestModel, Session?.Id);
        }
        catch (Exception e)
        {
            DependencyService.Get<ICrashlyticsService>()?.RecordException(e);
            return null;
        }
    }

    /// <summary>
    /// Mirrors openBannerLink, except that the member-login gate and the web view run only when the
    /// community navigation did not take the link. The favorite callback also updates the model
    /// directly.
    /// </summary>
    private async Task openPickUp(EducationInfoModel model)
    {
        if (model is null)
        {
            return;
        }

        try
        {
            // Only the app query parameters are added to articles; the viewer and school-year
            // parameters used for banners are not.
            string contentUrl = UriHelper.CombineQuery(model.ContentUrl, $"s_app_id={ParentSerial}&transit=app");

            var isNavigatedToCommunity = await NavigationService.NavigateToCommunityIfNeeded(contentUrl, "home", false, true);

            if (!isNavigatedToCommunity)
            {
                if (model.MemberCoordinationFlag == Const.DISPLAY_MEMBER_CHILD_LOGIN_DIALOG && !AppCacheService.IsFinishedMemberLogin)
                {
                    action = async () => { await openPickUp(model); };
                    if (AppCacheService.IsNoAuth)
                    {
                        await CommonUtil.PickupConfirmAccountAndMemberAsync(model, action, CategoryName);
                        return;
                    }

                    var key = await ViewModelLocator.Resolve<IFamilyKeyService>().PopFamilyKeyInfoAsync();
                    if (key.Children[settingsService.DisplayChildren].RegistrationStatus != ((int)RegistrationStatusType.Onboarded).ToString())
                    {
                        await CommonUtil.PickupConfirmMemberAsync(model, action, CategoryName);
                        return;
                    }
                }

                string returnCode;
                // The comment flag comes from the list item itself, so no detail request is needed
                // here.
                if (CommentUtil.IsCommentDisplay(model.IsCommentDisplay))
                {
                    var webViewRequestModel = new WebViewRequestModel
                    {
                        ContentUrl = contentUrl,
                        ContentSerial = model.ContentSerial,
                        ContentTitle = model.Title,
                        EducationInfoContentSerial = model.ContentSerial,
                        UseArticleFavorite = !string.IsNullOrEmpty(model.ContentSerial),
                        IsFavoriteArticle = model.IsFavorite,
                        FavoriteChangeAction = isFavorite =>
                        {
                            // ローカルのstateを変更
                            model.IsFavorite = isFavorite;
                            // 送る
                            // お気に入りの状態を変更した場合、グローバルのState更新のメッセージを送る
                            WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((model.ContentSerial, isFavorite)));
                        },
                        CommentRequestModel = new CommentWebViewRequestModel
                        {
                            DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                            SortStatus = CommentSortStatusEnum.LikeCount
                        },
                    };

                    returnCode = await AppEssentialService.OpenBrowserOrCommentWebViewAsync(
                        webViewRequestModel,
                        Child.CustomerNumber,
                        Child.RegistrationStatus,
                        NavigationService);
                }
                else
                {
                    var webViewRequestModel = new WebViewRequestModel
                    {
                        ContentUrl = contentUrl,
                        ContentSerial = model.ContentSerial,
                        ContentTitle = model.Title,
                        EducationInfoContentSerial = model.ContentSerial,
                        UseArticleFavorite = !string.IsNullOrEmpty(model.ContentSerial),
                        IsFavoriteArticle = model.IsFavorite,
                        FavoriteChangeAction = isFavorite =>
                        {
                            // ローカルのstateを変更
                            model.IsFavorite = isFavorite;
                            // 送る
                            // お気に入りの状態を変更した場合、グローバルのState更新のメッセージを送る
                            WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((model.ContentSerial, isFavorite)));
                        },
                    };

                    returnCode = await AppEssentialService.OpenBrowserOrWebViewAsync(
                        webViewRequestModel,
                        Child.CustomerNumber,
                        Child.RegistrationStatus,
                        NavigationService);
                }

                // Codes 3 and 6 show the password modal, whose callback reopens the same article;
                // codes 1 and 2 record the web view event.
                switch (returnCode)
                {
                    case "3":
                    case "6":
                        await ModalService.ShowPasswordModal(new PasswordPopupRequestModel()
                        {
                            CustomerNumber = Child.CustomerNumber,
                            Origin = 5,
                            ReturnCode = returnCode,
                            Item = model,
                            URL = contentUrl,
                            CallbackAction = async () => { await openPickUp(model); },
                        });
                        break;
                    case "2":
                    case "1":
                        await MeasureUtils.MeasureEvent(contentUrl, webviewEventName);
                        break;
                }
            }

            // Measurement uses the article's own link without the added query, and it runs even
            // when the community navigation took the link.
            await MeasureUtils.MeasureWebContentWithChild(pickUpEventName, new MeasureContentModel
            {
                ContentId = model.ContentSerial,
                ContentTitle = model.Title,
                ContentCategory = CategoryName,
                ContentURL = model.ContentUrl,
                ContentTags = model.ApproachTagMeasurementList
            });

            if (DeviceUtils.IsAndroid())
            {
                IsIgnoreInitializeAsync = true;
            }
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
    }

    /// <summary>
    /// ピックアップの１覧情報を作る
    /// </summary>
    /// <returns>The pick ups.</returns>
    private async Task<List<VirtualListCellData>> SetupPickUps()
    {
        // Builds the first page: a heading cell, the cells from CreateCells for each article, and
        // a trailing empty cell that SetupNextPickUpInfos keeps last. DataCount is set to the
        // article count of this page, which later pages use as their index offset.
        var pickUps = new List<VirtualListCellData>();
        var educationInfos = await GetEducationList();
        loadingInfo.DataCount = educationInfos.Count;

        //教育記事なしポップアップ

        if (educationInfos.Count == 0)
        {
            // With no articles the list holds only the no-article heading. No empty cell is added,
            // and DataCount stays 0.
            return CreateNoArticleCollection();
        }
        else
        {
            var titleData = new PickUpTitleCellData()
            {
                Title = TITLE_HAS_ARTICLE,
                Responder = this,
            };
            pickUps.Add(titleData);

            // バナー付きの情報まとめを作る
            for (var i = 0; i < educationInfos.Count; i++)
            {
                // The next article is passed so that indices 0 and 2 can form pairs. For the last
                // article it is null.
                var insCellData = CreateCells(i, educationInfos[i], educationInfos.Count > i + 1 ? educationInfos[i + 1] : null);

                pickUps.AddRange(insCellData);
            }

            var emptyCellData = new PickUpEmptyCellData();
            pickUps.Add(emptyCellData);
        }

        return pickUps;
    }

    /// <summary>
    /// ピックアップセル情報の作成
    ///  ii: 0 → 2カラムまとめ情報（左側）
    ///  ii: 1 → 2カラムまとめ情報（右側）
    ///  ii: 2 → 2カラムまとめ情報（左側）
    ///  ii: 3 → バナー（１つ目）
    ///  ii: その他 → 1カラムまとめ情報（11, 19の後にバナー）
    /// </summary>
    /// <param name="ii"></param>
    /// <param name="model"></param>
    /// <param name="nextModel"></param>
    /// <returns></returns>
    private BasePickUpCellData[] CreateCells(int ii, EducationInfoModel model, EducationInfoModel nextModel)
    {
        // Cells by absolute article index. For a 12-article first page: a pair for 0 and 1,
        // nothing for 1, a pair for 2 and 3, only the location 2 banner for 3, and single rows for
        // 4 through 11, followed by the location 3 banner. With 3 articles the second pair's right
        // side is null and no banner is placed.
        if (ii == 0 || ii == 2)
        {
            // Only the first pair shows the underline.
            var isShowUnderline = (ii == 0) ? true : false;

            // Thumbnail size comes from the page width. For example, a width of 390 gives
            // floor(390 / 2.3) = 169 and a height of floor(169 * 0.74) = 125.
            var thumbnailWidth = (int)Math.Floor((int)Math.Floor(Application.Current.MainPage.Width) / TWO_CELL_WIDTH_RATIO);
            var thumbnailHeight = (int)Math.Floor((thumbnailWidth * TWO_CELL_HEIGHT_RATIO));

            var twoCellData = new PickUpTwoCellData()
            {
                CellData1 = model,
                CellData2 = nextModel,
                Responder = this,
                IsShowUnderline = isShowUnderline,
                ThumbnailWidth = thumbnailWidth,
                ThumbnailHeight = thumbnailHeight,
            };

            var cells = new PickUpTwoCellData[] { twoCellData };
            return cells;
        }
        else if (ii == 1)
        {
            // Article 1 was already placed as the right side of the first pair.
            return new BasePickUpCellData[] { };
        }
        else if (ii == 3)
        {
            // Article 3 was already shown in the second pair, so index 3 yields only the banner.
            // It yields nothing when no banner exists for location 2.
            var bannerData = GetBannerModel(BannerDisplayLocation2);
            if (bannerData is not null)
            {
                // For example, a width of 390 gives floor(390 * 0.42) = 163.
                var bannerHeight = (int)Math.Floor((int)Math.Floor(Application.Current.MainPage.Width) * BANNER_HEIGHT_RATIO);
                var bannerData2 = new PickUpBannerCellData
                {
                    BannerData = bannerData,
                    BannerHeight = bannerHeight,
                    Responder = this,
                };
                var cells = new PickUpBannerCellData[] { bannerData2 };
                return cells;
            }
            else
            {
                return new BasePickUpCellData[] { };
            }
        }
        else
        {
            // At indices 11 and 19 the underline is hidden even when no banner exists for that
            // location.
            var isShowUnderline = (ii == 11 || ii == 19) ? false : true;
            var oneCellData = new PickUpOneCellData()
            {
                CellData1 = model,
                Responder = this,
                IsShowUnderline = isShowUnderline,
            };

            PickUpBannerCellData bannerCellData = null;
            if (ii == 11 || ii == 19)
            {
                var bannerHeight = (int)Math.Floor((int)Math.Floor(Application.Current.MainPage.Width) * BANNER_HEIGHT_RATIO);

                BannerModel bannerData = null;
                switch (ii)
                {
                    case 11:
                        bannerData = GetBannerModel(BannerDisplayLocation3);
                        break;
                    case 19:
                        bannerData = GetBannerModel(BannerDisplayLocation4);
                        break;
                }

                if (bannerData is not null)
                {
                    bannerCellData = new PickUpBannerCellData
                    {
                        BannerData = bannerData,
                        BannerHeight = bannerHeight,
                        Responder = this,
                    };
                }
            }

            if (bannerCellData == null)
            {
                var cells = new PickUpOneCellData[] { oneCellData };
                return cells;
            }
            else
            {
                // The banner is placed directly after the article row.
                var cells = new BasePickUpCellData[] { oneCellData, bannerCellData };
                return cells;
            }
        }
    }

    /// <summary>
    /// BannerModel作成
    /// </summary>
    /// <param name="displayLocation"></param>
    /// <returns></returns>
    private BannerModel GetBannerModel(string displayLocation)
    {
        // SingleOrDefault throws if more than one set shares a location or if a set lists more
        // than one banner, so a location shows at most one banner. A null BannerList yields null.
        var setBanner = this._setBanners.SingleOrDefault(x => x.DisplayLocation == displayLocation);
        if (setBanner is null)
        {
            return null;
        }
        return setBanner.BannerList?.SingleOrDefault();
    }

    /// <summary>
    /// API : 教育記事一覧情報取得
    /// </summary>
    private async Task<IList<EducationInfoModel>> GetEducationList()
    {
        // This local variable hides the field. Responses fetched here are not stored back in the
        // field, so only the preloaded response is cached.
        EducationInfoResponseDataModel responseData;

        // The preloaded response is reused only for the first page; every later page is requested
        // with ScrollCount as the page position.
        if (loadingInfo.ScrollCount == 0 && this.responseData != null)
        {
            responseData = this.responseData;
        }
        else
        {
            responseData = await BaseInfoAreaEducationViewModel.GetEducationInfo(appCacheService, educationService, "99", pickupInfoFirstFetchCount, PrefCode, Child, loadingInfo.ScrollCount, Session);
        }

        // Once the server reports every record returned, LoadNextInfoAsync stops requesting pages.
        loadingInfo.IsAllReturnRecord = responseData.AllRecordReturnFlag == Const.RETURNED_ALL_RECORDS ? true : false;
        return responseData.Educations;
    }

    /// <summary>
    /// スクロールするたびに追加の情報を作る
    /// </summary>
    /// <returns></returns>
    private async Task SetupNextPickUpInfos()
    {
        // Appends the next page between the existing cells and the trailing empty cell, continuing
        // the index numbering from DataCount.
        var educationInfos = await GetEducationList();

        if (educationInfos.Count == 0)
        {
            return;
        }

        // 終わりのPickUpPrimaryEmptyCellDataを取る
        var emptyData = Items.LastOrDefault(x => x.GetType() == typeof(PickUpEmptyCellData));

        // リストから終わりのPickUpPrimaryEmptyCellDataを削除
        Items.Remove(emptyData);

        for (var i = 0; i < educationInfos.Count; i++)
        {
            // Indices continue from the articles already loaded. For example, with DataCount 12
            // and a 12-article page, the indices run from 12 to 23, and index 19 gets the location
            // 4 banner.
            var insCellData = CreateCells(i + loadingInfo.DataCount, educationInfos[i], educationInfos.Count > i + 1 ? educationInfos[i + 1] : null);

            foreach (var data in insCellData)
            {
                if (data != null)
                {
                    Items.Add(data);
                }
            }
        }

        // リストの最後にPickUpPrimaryEmptyCellDataを追加
        Items.Add(emptyData);

        // DataCount is advanced only after the cells are built, because it was the index offset
        // above.
        loadingInfo.DataCount += educationInfos.Count;
        // This reopens the 500 ms window during which LoadNextInfoAsync ignores scroll callbacks.
        loadingInfo.IsJustGotInfo = true;
        Task.Run(async () =>
        {
            await Task.Delay(500);
            loadingInfo.IsJustGotInfo = false;
        });
    }

    /// <summary>
    /// Produces a one-cell list holding only the no-article heading.
    /// </summary>
    private List<VirtualListCellData> CreateNoArticleCollection()
    {
        var collection = new List<VirtualListCellData>();

        var noArticleData = new PickUpTitleCellData
        {
            Title = TITLE_NO_ARTICLE,
            Responder = this,
        };

        collection.Add(noArticleData);

        return collection;
    }

    /// <summary>
    /// Only on iOS: the view receives the child-switch flag, and the callback clears it so the next
    /// refresh does not treat the child as switched again.
    /// </summary>
    void RefreshListViewForIOS()
    {
        if (DeviceUtils.IsIOS())
        {
            OnRefreshListViewForIOS?.Invoke(IsChildChanged,
                () =>
            {
                if (IsChildChanged)
                {
                    IsChildChanged = false;
                }
            });
        }
    }
}
