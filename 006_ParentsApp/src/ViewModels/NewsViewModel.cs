/*
 * Loads per-child news and community notices and shows them as tabs: a community tab at index 0,
 * followed by one tab per child. InitializeAsync calls GetNews, which also fills childKeyInfoList,
 * and then GetCommunityNotice, which fills loadingInfo. It converts the results into cached item
 * view models, builds the tabs, computes badges and shows the selected tab. SwitchTabAsync swaps
 * News in from those caches and, after a delay, clears the tab's badge and saves read state.
 * LoadNextAsync pages in more community notices as the list scrolls. GetNewsDetailAsync navigates
 * to the item, marks it read and sends a measurement event.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Mopups.Services;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Helpers;
using ParentsApp.Models.Child;
using ParentsApp.Models.Family;
using ParentsApp.Models.News;
using ParentsApp.Services;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.News;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.News;

namespace ParentsApp.ViewModels;

/// <summary>
///     Ｘお知らせViewModel
/// </summary>
public class NewsViewModel : ViewModelBase
{
    private readonly IFamilyKeyService familyKeyService;

    private readonly INewsService newsService;

    #region private

    /// <summary> タブ</summary>
    private ObservableCollection<BaseTabViewModel> tabs;

    /// <summary> バッジ更新時の待機時間（ミリ秒） </summary>
    private const int BADGE_UPDATE_DELAY_MS = 1000;

    /// <summary> コミュニティ新着の初回取得件数 </summary>
    private const int CommunityNewsFirstLoadingCount = 30;

    /// <summary> 全件返却済みを表すフラグ値 </summary>
    private const string TrueIsAllRecordReturn = "1";

    /// <summary> こども新着の保持</summary>
    private Dictionary<string, List<ChildNewsItemViewModel>> childNews;

    /// <summary> コミュニティ新着の保持</summary>
    private List<CommunityNewsItemViewModel> communityNews;

    /// <summary> ニュース</summary>
    private ObservableCollection<BaseNewsItemViewModel> news;

    /// <summary> 現在のタブ </summary>
    private BaseTabViewModel currentTab;

    /// <summary>
    /// 単体起動でも新着の次回ログインまで残すため、初回ログイン時にアプリアイコンの数字に表示させる件数を設定する。
    /// こども新着＋コミュニティならOK。
    /// </summary>
    private int badgeCount;

    /// <summary> 処理中はタブ切り替えをできなくする </summary>
    private bool isSwitched;

    /// <summary> 処理中はタップをできなくする </summary>
    private bool isTapped;

    /// <summary>
    /// Index into Tabs. 0 is the community tab and child tabs start at 1, because InitializeAsync
    /// inserts the community tab first.
    /// </summary>
    private int selectedTabIndex;

    /// <summary> Xお知らせ閲覧ヘルパー </summary>
    private NewsViewModelHelper helper;

    /// <summary> 測定時に利用するタグ情報 </summary>
    private FamilyKeyInfoResponseDataModel info;

    /// <summary> コミュニティ新着のロードに関する情報 </summary>
    private CommunityNewsLoadingInfo loadingInfo;

    #endregion private

    /// <summary> キー情報 </summary>
    private List<ChildKeyInfoModel> childKeyInfoList;

    /// <summary>
    /// お知らせ詳細から戻る初期化処理で使用
    /// </summary>
    private bool notInitFlag = false;

    /// <summary>
    /// V2 NewsViewModel初期化完了フラグ
    /// </summary>
    private bool isVMInitialized = false;

    /// <summary>
    /// V2 NewsViewModel初期化完了状態プロパティ
    /// </summary>
    public bool IsViewModelInitialized => this.isVMInitialized;
    
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="familyKeyService"> ファミリキーサービス</param>
    /// <param name="newsService"></param>
    public NewsViewModel(IFamilyKeyService familyKeyService, INewsService newsService)
    {
        this.familyKeyService = familyKeyService;
        this.newsService = newsService;

        // The helper sends the screen-view and tap measurement events for this screen.
        this.helper = new NewsViewModelHelper();
    }

    /// <summary> ヘッダーリセットアクション </summary>
    public Action ResetHeaderAction { get; set; }

    /// <summary> タブ </summary>
    public ObservableCollection<BaseTabViewModel> Tabs
    {
        get => this.tabs;
        set
        {
            this.tabs = value;
            RaisePropertyChanged(() => this.Tabs);
        }
    }

    /// <summary> ニュース </summary>
    public ObservableCollection<BaseNewsItemViewModel> News
    {
        get => this.news;
        set
        {
            this.news = value;
            RaisePropertyChanged(() => this.News);
        }
    }

    /// <summary> バッジ数 </summary>
    /// <remarks>
    /// 単体起動でも新着の次回ログインまで残すため、
    /// 初回ログイン時にアプリアイコンの数字に表示させる件数を設定する。
    /// こども新着＋コミュニティならOK。
    /// </remarks>
    public int BadgeCount
    {
        get => this.badgeCount;
        set
        {
            this.badgeCount = value;
            RaisePropertyChanged(() => this.BadgeCount);
        }
    }

    /// <summary> 切り替え </summary>
    /// <remarks> 処理中はタブ切り替えをできなくする </remarks>
    public bool IsSwitched
    {
        get => this.isSwitched;
        set
        {
            this.isSwitched = value;
            RaisePropertyChanged(() => this.IsSwitched);
        }
    }

    /// <summary> タップ判定 </summary>
    /// <remarks> 処理中はタップできないようにする </remarks>
    public bool IsTapped
    {
        get => this.isTapped;
        set
        {
            this.isTapped = value;
            RaisePropertyChanged(() => this.IsTapped);
        }
    }

    public int SelectedTabIndex
    {
        get => this.selectedTabIndex;
        set
        {
            this.selectedTabIndex = value;
            RaisePropertyChanged(() => this.SelectedTabIndex);
        }
    }

    /// <summary> 測定時に利用するタグ情報 </summary>
    public FamilyKeyInfoResponseDataModel Info
    {
        get => this.info;
        set
        {
            this.info = value;
            RaisePropertyChanged(() => this.Info);
        }
    }

    /// <summary> タブ切り替え </summary>
    public ICommand SwitchTabCommand => new Command<BaseTabViewModel>(async tab =>
    {
        // Tapping the tab that is already shown does nothing, so there is no rebuild of News and
        // no duplicate measurement event.
        if (tab == this.currentTab)
        {
            return;
        }

        // The command's canExecute predicate reads IsSwitched, so a switch is refused while
        // another is still running.
        this.IsSwitched = true;

        await SwitchTabAsync(tab);

        ((Command)this.SwitchTabCommand).ChangeCanExecute();
        this.IsSwitched = false;
    }, tab => !this.IsSwitched);

    /// <summary> ニュース詳細表示 </summary>
    public ICommand GetNewsDetailCommand => new Command<BaseNewsItemViewModel>(async item =>
    {
        // The canExecute predicate reads IsTapped, so a second tap is refused while navigation is
        // in progress.
        this.IsTapped = true;

        await GetNewsDetailAsync(item);

        ((Command)this.GetNewsDetailCommand).ChangeCanExecute();
        this.IsTapped = false;
    }, item => !this.IsTapped);

    public override async Task InitializeAsync(object navigationData)
    {
        try
        {
            // A failed connectivity query is swallowed, and IsConnected then keeps its previous
            // value.
            IsConnected = Connectivity.NetworkAccess == NetworkAccess.Internet;
        }
        catch (Exception ex)
        {

        }

        // GetNewsDetailAsync sets this flag before leaving for a detail page. Coming back skips
        // exactly one reload, and the flag is cleared so the next call reloads normally. This
        // early return skips the finally block, so isVMInitialized is not touched.
        if (notInitFlag)
        {
            notInitFlag = false;
            return;
        }

        await base.InitializeAsync(navigationData);

        // With IsMinimumInit, data and tabs are still loaded, but no tab is displayed and errors
        // raise no dialog.
        var currentViewFlag = true;
        var isCommunityPushNotification = false;
        if (navigationData is NewsViewModelData)
        {
            var viewData = navigationData as NewsViewModelData;

            if (viewData!.IsMinimumInit)
            {
                currentViewFlag = false;
            }

            isCommunityPushNotification = viewData.IsCommunityPushNotification;
        }

        this.IsBusy = true;

        try
        {
            // A fresh loadingInfo resets community paging on every full initialization. It must
            // exist before GetCommunityNotice, which reads and writes it.
            this.loadingInfo = new CommunityNewsLoadingInfo();
            // GetNews must run first, because it assigns childKeyInfoList, which the tab index
            // check and tab creation below depend on.
            var childNewsData = await GetNews();
            var communityNewsData = await GetCommunityNotice();

            // DataCount starts at the first page's size; LoadNextAsync compares the scroll index
            // against it.
            this.loadingInfo.DataCount = communityNewsData.CommunityNoticeList.Count;
            //こども新着をNewsResponseDataModel→Viewモデルへ変換
            this.childNews = childNewsData.Children.ToDictionary(x => x.ChildSerial, x => x.News.Select(y =>
            {
                // Each item is tagged with its owning child's serial. ToDictionary throws on a
                // duplicate ChildSerial, and that exception lands in the catch below.
                var child = ChildNewsItemViewModel.Create(y);
                child.ChildSerial = x.ChildSerial;
                return child;
            }).ToList());
            //コミュニティ新着
            this.communityNews = communityNewsData.CommunityNoticeList
                .Select(x => CommunityNewsItemViewModel.Create(x)).ToList() ?? new List<CommunityNewsItemViewModel>();

            // Without authentication, read flags come from the locally stored list that
            // ChangeFontAttribute appends to: "1" means read and "0" unread.
            if (AppCacheService.IsNoAuth)
            {
                // 認証されていない場合は保存済みの既読情報を反映
                var readList = AccountUtil.GetNoAuthReadNewsList();
                foreach (var news in this.childNews)
                {
                    foreach (var item in news.Value)
                    {
                        item.IsRead = readList.Contains(item.Serial) ? "1" : "0";
                    }
                }
            }

            // 初回ログイン時のタブを決定
            if (this.currentTab == null || currentViewFlag)
            {
                if (isCommunityPushNotification)
                {
                    // A community push notification opens the community tab.
                    this.SelectedTabIndex = 0;
                }
                else
                {
                    // The +1 skips the community tab; a stored DisplayChildren of 0 gives index 1,
                    // the first child tab.
                    this.SelectedTabIndex = SettingsService.DisplayChildren + 1;
                }
            }

            // If the stored index points past the child tabs, it is reset to the first child tab,
            // or to the community tab when there is no child. A community push skips this check
            // and stays on tab 0.
            if (!isCommunityPushNotification && childKeyInfoList.Count < this.SelectedTabIndex)
            {
                // With two children the valid indexes are 0 to 2, so a stored index of 3 gives 2 <
                // 3 and becomes 1. With no children it becomes 0.
                this.SelectedTabIndex = childKeyInfoList.Count > 0 ? 1 : 0;
            }

            // タブを作成
            var childTabs = childKeyInfoList.Select(x => ChildTabViewModel.Create(x));
            var temp = new List<BaseTabViewModel>();
            // The community tab goes first so that SelectedTabIndex lines up with the offsets used
            // above.
            temp.Add(CommunityTabViewModel.Create());
            temp.AddRange(childTabs);
            // Needs childNews and communityNews to be filled already, since the badges are
            // computed from their serials.
            UpdateBadgeFlag(temp);

            Tabs = temp.ToObservableCollection();
            // Each tab's badge is 0 or 1, so with two children the total ranges from 0 to 3.
            BadgeCount = temp.DefaultIfEmpty().Sum(s => s.BadgeNews);

            if (currentViewFlag)
            {
                // こども新着を表示
                await SwitchTabAsync(temp[this.SelectedTabIndex], true);
            }
        }
        catch (Exception ex)
        {
            
            // The init error dialog is shown only once per app state. If it has already appeared,
            // the failure just clears the busy state.
            if (AppStatusService.Instance.IsShownErrorDialogAtInit)
            {
                this.IsBusy = false;
                return;
            }

            // Minimum (background) initializations fail silently.
            if (navigationData is NewsViewModelData && (navigationData as NewsViewModelData).IsMinimumInit)
            {
                return;
            }

            // The flag is set before HandleException, so failures that follow are also suppressed.
            AppStatusService.Instance.IsShownErrorDialogAtInit = true;

            await HandleException(ex, true);
        }
        finally
        {
            this.IsBusy = false;
            // Set in finally, so the view model reports itself as initialized after a handled
            // failure too.
            this.isVMInitialized = true;
        }
    }

    /// <summary> ニュース詳細表示</summary>
    public async Task GetNewsDetailAsync(BaseNewsItemViewModel vm)
    {
        // Community items are routed by NoticeCategory. Other categories navigate nowhere but are
        // still marked read and measured below.
        if (vm is CommunityNewsItemViewModel communityViewModel)
        {
            // The community pages receive whether the user is authenticated.
            var isAuthForCommu = !AppCacheService.IsNoAuth;
            if (communityViewModel.NoticeCategory == Const.NOTICE_CATEGORY_NO_REPLY_TO_QUESTION || communityViewModel.NoticeCategory == Const.NOTICE_CATEGORY_NO_THANK_YOU)
            {
                await NavigationService.NavigateToCommunity(CommunityPageEnum.QuestionDetail, "information",
                    communityViewModel.QuestionSeqNo,
                    false, isAuthForCommu);
            }
            else if (communityViewModel.NoticeCategory == Const.NOTICE_CATEGORY_NO_FAVORITE_TO_REPLY)
            {
                await NavigationService.NavigateToCommunity(CommunityPageEnum.MyListReply, "information", null, false,
                    isAuthForCommu);
            }
            //　コミュニティニュースから飛んだ場合はフラグ立てて飛んだ先で戻るとお知らせをInitするように
            notInitFlag = true;
        }
        else if (vm is ChildNewsItemViewModel childViewModel)
        {
            // Child items only reach News after a child tab has been switched to, so currentTab is
            // a ChildTabViewModel here.
            await NavigationService.NavigateToAsync<NewsDetailViewModel>(new NewsDetailViewModelData
            { ContentSerial = childViewModel.Model.Serial, Child = ((ChildTabViewModel)this.currentTab).Model, ShowWebViewModal = true });
            // Prevents the return from the detail page from rebuilding the whole screen.
            notInitFlag = true;
        }

        // 既読状態を反映する
        ChangeFontAttribute(vm);

        // Measurement runs after navigation has been requested. GetMesureInfoAsync also refreshes
        // the Info property.
        if (vm is ChildNewsItemViewModel childVm)
        {
            var info = await GetMesureInfoAsync();
            this.helper.MeasureEventTappedArticle(info, childVm);
        }
        else if (vm is CommunityNewsItemViewModel communityVm)
        {
            var mesureInfo = await GetMesureInfoAsync();
            this.helper.MeasureEventTappedCommunityNotice(mesureInfo, communityVm);
        }
    }

    /// <summary> 次を取得 </summary>
    public async Task LoadNextAsync(int index)
    {
        // Only the community list is paged; child news arrives in full during initialization.
        if (this.currentTab is not CommunityTabViewModel)
        {
            return;
        }

        try
        {
            // 取得中や取得してすぐはさらにロードを行わない
            if (this.loadingInfo.IsJustGotInfo || IsBusy)
            {
                return;
            }

            // 同じ位置で繰り返し呼ばれた場合は処理しない
            if (index == this.loadingInfo.PreIndex)
            {
                // The same index reported again by the list control would otherwise trigger a
                // second fetch.
                return;
            }

            // Stored before the threshold check, so even indexes that do not trigger a load are
            // remembered.
            this.loadingInfo.PreIndex = index;

            // リストの下端＋3つ手前にいれば次を読む。
            if (index >= this.loadingInfo.DataCount - 3 && !this.loadingInfo.IsAllReturnRecord)
            {
                // Example: with DataCount 30, index 27 or higher triggers a load, until the server
                // reports that all records have been returned.
                this.IsBusy = true;

                // ScrollCount is sent to the server in GetCommunityNotice as the page counter.
                this.loadingInfo.ScrollCount += 1;
                await GetNextCommunityNotice();

                this.IsBusy = false;
            }
        }
        catch
        {
            // Errors are swallowed. PreIndex keeps the failed index, so a retry only happens once
            // the scroll position changes.
            this.IsBusy = false;
        }
    }

    /// <summary> こども新着 </summary>
    private async Task<NewsResponseDataModel> GetNews()
    {
        NewsResponseDataModel childNewsData;

        // 認証されているかどうかで処理を切り替え
        if (AppCacheService.IsNoAuth)
        {
            // Unauthenticated users use the locally saved children, prefecture and interests. Null
            // school year and style values are sent as empty strings.
            childKeyInfoList = AccountUtil.GetNoAuthChildren();

            var request = new NewsRequestModel
            {
                PrefCode = SettingsService.NoAuthPrefCode,
                Interests = AccountUtil.GetNoAuthInterests(),
                Children = childKeyInfoList.Select(c => new ChildRequestModel
                {
                    ChildSerial = c.ChildSerial,
                    SchoolYear = c.SchoolYear ?? string.Empty,
                    StyleCode = c.StyleCode ?? string.Empty,
                    FormerMemberFlag = c.FormerMemberFlag
                }).ToList()
            };

            childNewsData = await this.newsService.GetNewsNoAuthAsync(request);
        }
        else
        {
            // Authenticated users take the children and request data from the family key info, and
            // the request is sent with the session id.
            var info = await this.familyKeyService.PopFamilyKeyInfoAsync();
            childKeyInfoList = info.Children;
            
            var request = new NewsRequestModel
            {
                ParentSerial = info.ParentSerial,
                PrefCode = info.PrefCode,
                Interests = info.Interests,
                Children = info.Children.Select(c => new ChildRequestModel
                {
                    ChildSerial = c.ChildSerial,
                    SchoolYear = c.SchoolYear,
                    StyleCode = c.StyleCode,
                    FormerMemberFlag = c.FormerMemberFlag
                }).ToList()
            };

            childNewsData = await this.newsService.GetNewsAsync(request, Session.Id);
        }

        return childNewsData;
    }

    /// <summary> コミュニティ新着 </summary>
    private async Task<CommunityNoticeResponseDataModel> GetCommunityNotice()
    {
        CommunityNoticeResponseDataModel communityNewsData;
        if (AppCacheService.IsNoAuth)
        {
            // Without authentication no request is made: an empty list flagged as all returned
            // stops paging in LoadNextAsync.
            communityNewsData = new CommunityNoticeResponseDataModel
            {
                AllRecordReturnFlag = TrueIsAllRecordReturn,
                CommunityNoticeList = new List<CommunityNoticeModel>()
            };
        }
        else
        {
            var request = new CommunityNoticeRequestModel
            {
                ScrollCount = this.loadingInfo.ScrollCount.ToString(),
                LastRowNoticeSeqNumber = this.loadingInfo.LastRowNoticeSeqNumber,
                FirstFetchCount = CommunityNewsFirstLoadingCount.ToString()
            };

            communityNewsData = await this.newsService.GetCommunityNewsAsync(request, Session.Id);
        }

        // Once the server reports all records returned, LoadNextAsync no longer fetches.
        this.loadingInfo.IsAllReturnRecord = communityNewsData.AllRecordReturnFlag == TrueIsAllRecordReturn;
        // An empty page stores an empty string as the last row key.
        this.loadingInfo.LastRowNoticeSeqNumber = communityNewsData.CommunityNoticeList.LastOrDefault()?.NoticeSeqNumber ?? string.Empty;
        // Blocks LoadNextAsync for 500 ms after each fetch. The reset runs on a background task,
        // and nothing awaits it.
        this.loadingInfo.IsJustGotInfo = true;

        // 念のため二箇所で実行中を複数回呼び出し防止
        _ = Task.Run(async () =>
        {
            await Task.Delay(500);
            this.loadingInfo.IsJustGotInfo = false;
        });

        return communityNewsData;
    }

    /// <summary> 次のコミュニティ新着</summary>
    private async Task GetNextCommunityNotice()
    {
        var communityNewsData = await GetCommunityNotice();

        // DataCount accumulates across pages: 30 + 30 gives 60, so the next load triggers at index
        // 57.
        this.loadingInfo.DataCount += communityNewsData.CommunityNoticeList.Count;

        // An empty page adds nothing. IsAllReturnRecord was already updated inside
        // GetCommunityNotice.
        if (communityNewsData.CommunityNoticeList.Count == 0)
        {
            return;
        }

        // CommunityNoticeResponseDataModel → CommunityNewsItem
        var tempComList =
            communityNewsData.CommunityNoticeList.Select(x => CommunityNewsItemViewModel.Create(x)).ToList()
            ?? new List<CommunityNewsItemViewModel>();
        // Added to the cache so later tab switches include these items, and to News so the visible
        // list grows without being rebuilt.
        this.communityNews.AddRange(tempComList);
        foreach (var tc in tempComList)
        {
            this.News.Add(tc);
        }

        // Restarts the 500 ms block after the items have been added, extending the window already
        // started in GetCommunityNotice.
        this.loadingInfo.IsJustGotInfo = true;

        // 念のため二箇所で実行中を複数回呼び出し防止
        _ = Task.Run(async () =>
        {
            await Task.Delay(500);
            this.loadingInfo.IsJustGotInfo = false;
        });
    }

    /// <summary>タブ切り替え</summary>
    private async Task SwitchTabAsync(BaseTabViewModel tab, bool isInitializing = false)
    {
        IsBusy = true;
        // Invoked without a null check, so ResetHeaderAction must be assigned before any tab
        // switch, including the one during initialization.
        this.ResetHeaderAction();

        // 思うように動かないので遅延させる
        await Task.Delay(100);

        if (tab is ChildTabViewModel childTabViewModel)
        {
            // A child with no news entry gets an empty list instead of an exception.
            if (this.childNews.ContainsKey(childTabViewModel.ChildSerial))
            {
                // Ordered numerically, so "10" sorts after "9". int.Parse throws if DisplaySerial
                // is not a number.
                this.News = this.childNews[childTabViewModel.ChildSerial].OrderBy(n => int.Parse(n.DisplaySerial))
                    .OfType<BaseNewsItemViewModel>().ToObservableCollection();
            }
            else
            {
                this.News = new ObservableCollection<BaseNewsItemViewModel>();
            }

            IsBusy = false;
        }
        else
        {
            // The community list keeps server order.
            this.News = this.communityNews.ToObservableCollection<BaseNewsItemViewModel>();
            IsBusy = false;
        }

        // ビューを取得しなおさずタブを切り替えに使ったらしく計測も共通化する
        if (CommunityTabViewModel.CommunityBoard == tab.Name)
        {
            // マイ掲示板表示計測
            this.helper.SendMyBoardMeasureEvent();
        }
        else if (this.currentTab != null)
        {
            // The news-view event fires on initial display, or when leaving the community tab for
            // a child tab. Child-to-child switches send no event.
            if (isInitializing || CommunityTabViewModel.CommunityBoard == this.currentTab.Name)
            {
                // 「X」お知らせ表示計測
                this.helper.SendNewsMeasureEvent();
            }
        }

        // Must be set before the background task starts, which compares against it to detect a
        // later switch.
        this.currentTab = tab;

        // After the delay the badge is cleared and read state saved, but only if the user is still
        // on this tab.
        _ = Task.Run(async () =>
        {
            // バッジ消そうとすると写真が写ったり消えたり、ちらつくのと処理自体が重いのでできるだけ遅延したい
            await Task.Delay(BADGE_UPDATE_DELAY_MS);

            if (this.currentTab == tab)
            {
                // BadgeNews is bound to the UI, so it is changed on the main thread.
                await MainThread.InvokeOnMainThreadAsync(() => { tab.BadgeNews = 0; });
                
                if (tab is ChildTabViewModel childTabViewModel)
                {
                    var childTabViewModels = this.Tabs.OfType<ChildTabViewModel>();
                    // Saves the displayed serials as read for this child, together with the list
                    // of all child serials.
                    this.newsService.SaveReadNewsInfo(childTabViewModel.ChildSerial,
                        childTabViewModels.Select(m => m.ChildSerial).ToList(),
                        this.News.Select(m => m.Serial).ToList());
                }
                else
                {
                    // Every cached community serial is saved as read, including pages added by
                    // paging so far.
                    this.newsService.SaveReadCommunityNewsInfo(this.communityNews.Select(x => x.Serial));
                }
            }

            // Recomputed on every switch, even when the user has already moved on, so a badge
            // cleared earlier is reflected.
            this.BadgeCount = this.Tabs.DefaultIfEmpty().Sum(s => s.BadgeNews);
        });
    }

    /// <summary> ニュースの詳細を見たので既読表示にする</summary>
    private void ChangeFontAttribute(BaseNewsItemViewModel vm)
    {
        if (vm is ChildNewsItemViewModel childNewsItemViewModel)
        {
            // One article can appear under several children, so every copy with the same serial is
            // marked read.
            foreach (var info in this.childNews)
            {
                // ViewModelに変更すると未読→既読になってもタップするまで反映されないが、１秒待たせるのもなぁ
                info.Value.Where(n => n.Serial == childNewsItemViewModel.Serial).ForEach(v => v.IsRead = "1");
            }

            // Persisted locally so that InitializeAsync can restore read flags for unauthenticated
            // users.
            if (AppCacheService.IsNoAuth)
            {
                // 認証されていない場合は保存
                AccountUtil.AddNoAuthReadNewsList(vm.Serial);
            }
        }
        else if (vm is CommunityNewsItemViewModel communityNewsItemViewModel)
        {
            // Matching items are marked read in the cache; the item bound in News is found by the
            // same serial.
            foreach (var item in this.communityNews)
            {
                if (item.Serial == communityNewsItemViewModel.Serial)
                {
                    // 未読→既読になる
                    item.IsRead = "1";
                }
            }
        }
    }

    /// <summary>
    ///     バッジ表示を更新
    /// </summary>
    private void UpdateBadgeFlag(IEnumerable<BaseTabViewModel> tabList)
    {
        // Tabs whose child has no news entry keep their current badge. The community tab lookup
        // uses Single, so exactly one community tab must be in the list.
        foreach (var kv in this.childNews)
        {
            // SingleOrDefault throws if two tabs share the same child serial.
            var childTabViewModel = tabList.OfType<ChildTabViewModel>().Where(m => m.ChildSerial == kv.Key)
                .SingleOrDefault();
            if (childTabViewModel != null)
            {
                childTabViewModel.BadgeNews =
                    this.newsService.IsNewSerial(kv.Key, kv.Value.Select(x => x.Serial)) ? 1 : 0;
            }
        }

        // コミュニティ新着の判定
        tabList.OfType<CommunityTabViewModel>().Single().BadgeNews =
            this.newsService.IsNewCommunityNotice(this.communityNews.Select(x => x.Serial)) ? 1 : 0;
    }

    /// <summary>
    /// 測定時に利用するタグ情報を取得する
    /// </summary>
    /// <returns></returns>
    private async Task<FamilyKeyInfoResponseDataModel> GetMesureInfoAsync()
    {
        try
        {
            // Any exception from the authenticated lookup falls back to the stored family key
            // info.
            Info = await AccountUtil.GetFamilyKeyInfoAsync(); //認証されている場合
        }
        catch
        {

            Info = await AccountUtil.PopFamilyKeyInfoAsync(); //認証されていない場合
        }

        return Info;
    }
}
