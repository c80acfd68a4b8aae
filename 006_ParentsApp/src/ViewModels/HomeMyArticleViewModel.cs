/*
 * Backs the parent's "My article" screen, which has two tabs: articles the parent has commented on
 * and articles marked as favorites. On initialization it reads the family key info to pick the
 * displayed child, loads the first page of comments and then the full favorites list, and selects
 * the favorites tab. The comment list is paged by a cursor (the last row's serial and like count
 * plus a scroll counter), which LoadNextCommentedListAsync advances when the last row appears;
 * isGettingCommentedList and IsBusy guard that paging. Taps open article details through
 * GetEducationInfoDetailAsync. Deletions update the server, or the locally stored no-auth
 * favorites, before the bound lists and count labels are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Comment;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Measure;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Comment;
using ParentsApp.Services.Education;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.FamilyKey;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using CommunityToolkit.Mvvm.Messaging;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// IsBusy, IsConnected, Session, NavigationService, HandleException and RaisePropertyChanged
    /// are used unqualified here and come from ViewModelBase.
    /// </summary>
    public class HomeMyArticleViewModel : ViewModelBase
    {
        private readonly IEducationService educationService;
        private readonly IFamilyKeyService familyKeyService;
        private readonly ICommentService commentService;
        /// <summary>
        /// Threshold that list counts are compared against: a list counts as non-empty only when
        /// its count is greater than this value.
        /// </summary>
        private readonly int numberOfZero = 0;
        private ChildKeyInfoModel currentUser;
        private bool isTapped;
        /// <summary>
        /// Set after an article is opened on Android. The next InitializeAsync call clears it and
        /// returns without reloading, so the current lists and paging state are kept once.
        /// </summary>
        private bool isIgnoreInitializeAsync = false;
        private double deviceHeight;
        private double favoriteListDeviceHeight;
        /// <summary>
        /// Holds the result of the last open call. GetEducationInfoDetailAsync switches on it: "3"
        /// and "6" show the password modal, and "1" and "2" record a view event.
        /// </summary>
        private string openBrowserOrWebViewReturnCode;
        /// <summary>
        /// Set while the first item of the first comment page is added, and cleared with the list.
        /// It marks that the first page has started filling.
        /// </summary>
        private bool isSetCommentCount;
        private bool isGettingCommentedList;
        /// <summary>
        /// Row index that last triggered a page request. It is 0 after a clear.
        /// </summary>
        private int preIndexByCommentedList = 0;
        private bool isCommentList;
        private bool isMyArticleWaitingCompleted;
        private bool isDeleteNow;
        private bool isDisplayComment;
        private bool isDisplayFavorite;
        private bool isFavoriteList;
        private bool isSetFavoriteCount;
        private string commentCount;
        private int allCommentCount;
        private string favoriteCount;
        /// <summary>
        /// Event names passed to TrackEvent by MeasureEvent and chosen by the child's school year:
        /// eventShoName for S1–S6, eventChuName for C1–C3 and eventKouName for K1–K3.
        /// </summary>
        private readonly string eventShoName = "webview_13.1.0";
        private readonly string eventChuName = "webview_13.2.0";
        private readonly string eventKouName = "webview_13.3.0";
        private HomeMyArticleViewModelHelper helper;
        private FamilyKeyInfoResponseDataModel info;
        /// <summary>
        /// On reset and delete, both collections are replaced rather than cleared, so bindings
        /// receive a new instance through the property setters.
        /// </summary>
        private ObservableCollection<CommentLayoutItem> commentList = new ObservableCollection<CommentLayoutItem>();
        private ObservableCollection<FavoriteLayoutItem> favoriteList = new ObservableCollection<FavoriteLayoutItem>();
        /// <summary>
        /// Cursor for the next comment page: the serial and like count of the last row received.
        /// Both are empty before the first page.
        /// </summary>
        private string lastRowCommentSerial = string.Empty;
        private string lastRowLikeCount = string.Empty;
        /// <summary>
        /// The server's all-records flag from the last appended page. It is reset to "0" when the
        /// list is cleared, and the helper reads it to decide whether more pages can follow.
        /// </summary>
        private string isReturnAllCommentedRecords = "0";
        /// <summary>
        /// FavoriteState value sent to the update call when a favorite is removed.
        /// </summary>
        private const string DeleteParameter = "2";
        /// <summary>
        /// Count shown when no favorites exist. The FavoriteCount setter turns it into "（0）".
        /// </summary>
        private const string ZeroDisplayContents = "0";
        /// <summary>
        /// Screen id and name reported when a tab is selected, one pair per tab.
        /// </summary>
        private readonly string viewMyCommentId = "13.7.1";
        private readonly string viewMyCommentName = "my_comment_list";
        private readonly string viewMyFavoriteListId = "13.7.2";
        private readonly string viewMyFavoriteListName = "my_favorite_list";
        /// <summary>
        /// Suffixes appended to "My記事 " to form the analytics content category of the favorite and
        /// comment events.
        /// </summary>
        private readonly string additionalFavoriteTitleForTealium = "お気に入り";
        private readonly string additionalCommentTitleForTealium = "コメント";

        public HomeMyArticleViewModel(
            IEducationService educationService,
            IFamilyKeyService familyKeyService,
            ICommentService commentService)
        {
            this.educationService = educationService;
            this.familyKeyService = familyKeyService;
            this.commentService = commentService;
            // All paging checks, the comment count label and item removal go through this helper.
            helper = new HomeMyArticleViewModelHelper();
            // Heights are seeded only on iOS and Android. On other platforms both stay 0 and
            // UpdateMyFavoriteHeight leaves them unchanged.
            if (DeviceUtils.IsIOS() || DeviceUtils.IsAndroid())
            {
                // Both heights start at the display height, so the first UpdateMyFavoriteHeight
                // call moves the favorite height to that height plus 0.001.
                DeviceHeight = DeviceDisplay.MainDisplayInfo.Height;
                FavoriteListDeviceHeight = DeviceDisplay.MainDisplayInfo.Height;
            }
        }

        /// <summary>
        /// Number of extra pages requested after the first. A value of 0 means the first page, and
        /// only the first page's response sets the total comment count. ClearMyCommentListArticle
        /// resets it.
        /// </summary>
        public int CommentedListScrollCount { get; private set; }

        /// <summary>
        /// True while any item or tab command runs. Each of those commands reports that it can
        /// execute only while this is false.
        /// </summary>
        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        /// <summary>
        /// The four item commands share one pattern: IsTapped is true while the awaited action
        /// runs, and their can-execute check returns false during that time.
        /// </summary>
        public ICommand CommentedArticleDetailCommand
        {
            get
            {
                return new Command<CommentLayoutItem>(
                    async item =>
                    {
                        IsTapped = true;
                        await CommentedArticleDetailAsync(item);
                        ((Command)CommentedArticleDetailCommand).ChangeCanExecute();
                        IsTapped = false;
                    },
                    item => !IsTapped);
            }
        }

        public ICommand DeleteCommentedArticleCommand
        {
            get
            {
                return new Command<CommentLayoutItem>(
                    async item =>
                    {
                        IsTapped = true;
                        await DeleteCommentedArticleAsync(item);
                        ((Command)DeleteCommentedArticleCommand).ChangeCanExecute();
                        IsTapped = false;
                    },
                    item => !IsTapped);
            }
        }

        public ICommand FavoriteArticleDetailCommand
        {
            get
            {
                return new Command<FavoriteLayoutItem>(
                    async item =>
                    {
                        IsTapped = true;
                        await FavoriteArticleDetailAsync(item);
                        ((Command)FavoriteArticleDetailCommand).ChangeCanExecute();
                        IsTapped = false;
                    },
                    item => !IsTapped);
            }
        }

        public ICommand DeleteFavoriteArticleCommand
        {
            get
            {
                return new Command<FavoriteLayoutItem>(
                    async item =>
                    {
                        IsTapped = true;
                        await DeleteFavoriteArticleAsync(item);
                        ((Command)DeleteFavoriteArticleCommand).ChangeCanExecute();
                        IsTapped = false;
                    },
                    item => !IsTapped);
            }
        }

        /// <summary>
        /// Has no can-execute check, so going back stays possible while another command has
        /// IsTapped set.
        /// </summary>
        public ICommand BackHomeViewCommand
        {
            get
            {
                return new Command(
                    () =>
                    {
                        BackHomeView();
                    });
            }
        }

        /// <summary>
        /// The tab commands run synchronously, so IsTapped is true only while the tab switch and
        /// tracking calls run.
        /// </summary>
        public ICommand DisplayedCommentCommand
        {
            get
            {
                return new Command(
                    () =>
                    {
                        IsTapped = true;
                        DisplayCommentList();
                        ((Command)DisplayedCommentCommand).ChangeCanExecute();
                        IsTapped = false;
                    },
                    () => !IsTapped);
            }
        }

        public ICommand DisplayedFavoriteCommand
        {
            get
            {
                return new Command(
                    () =>
                    {
                        IsTapped = true;
                        DisplayFavoriteList();
                        ((Command)DisplayedFavoriteCommand).ChangeCanExecute();
                        IsTapped = false;
                    },
                    () => !IsTapped);
            }
        }

        public double DeviceHeight
        {
            get => deviceHeight;
            set
            {
                deviceHeight = value;
                RaisePropertyChanged(() => DeviceHeight);
            }
        }

        public double FavoriteListDeviceHeight
        {
            get => favoriteListDeviceHeight;
            set
            {
                favoriteListDeviceHeight = value;
                RaisePropertyChanged(() => FavoriteListDeviceHeight);
            }
        }

        public ObservableCollection<CommentLayoutItem> CommentList
        {
            get => commentList;
            set
            {
                commentList = value;
                RaisePropertyChanged(() => CommentList);
            }
        }

        public bool IsCommentList
        {
            get => isCommentList;
            set
            {
                isCommentList = value;
                RaisePropertyChanged(() => IsCommentList);
            }
        }

        public bool IsDeleteNow
        {
            get => isDeleteNow;
            set
            {
                isDeleteNow = value;
                RaisePropertyChanged(() => IsDeleteNow);
            }
        }

        public bool IsMyArticleWaitingCompleted
        {
            get => isMyArticleWaitingCompleted;
            set
            {
                isMyArticleWaitingCompleted = value;
                RaisePropertyChanged(() => IsMyArticleWaitingCompleted);
            }
        }

        public bool IsDisplayComment
        {
            get => isDisplayComment;
            set
            {
                isDisplayComment = value;
                RaisePropertyChanged(() => IsDisplayComment);
            }
        }

        public bool IsDisplayFavorite
        {
            get => isDisplayFavorite;
            set
            {
                isDisplayFavorite = value;
                RaisePropertyChanged(() => IsDisplayFavorite);
            }
        }

        /// <summary>
        /// The setter wraps every value in full-width parentheses, so assigning "5" stores "（5）".
        /// Once set, the label is never empty.
        /// </summary>
        public string CommentCount
        {
            get => commentCount;
            set
            {
                commentCount = "（" + value + "）";
                RaisePropertyChanged(() => CommentCount);
            }
        }

        /// <summary>
        /// Numeric total behind CommentCount. It is set from the first page's response and
        /// decremented on each successful comment delete.
        /// </summary>
        public int AllCommentCount
        {
            get => allCommentCount;
            set
            {
                allCommentCount = value;
                RaisePropertyChanged(() => AllCommentCount);
            }
        }

        /// <summary>
        /// Wrapped the same way as CommentCount. It is set from the server's count string, or from
        /// the local row count after an authenticated delete.
        /// </summary>
        public string FavoriteCount
        {
            get => favoriteCount;
            set
            {
                favoriteCount = "（" + value + "）";
                RaisePropertyChanged(() => FavoriteCount);
            }
        }

        public ObservableCollection<FavoriteLayoutItem> FavoriteList
        {
            get => favoriteList;
            set
            {
                favoriteList = value;
                RaisePropertyChanged(() => FavoriteList);
            }
        }

        /// <summary>
        /// Setting this also toggles the favorite height through UpdateMyFavoriteHeight, before the
        /// change notification is raised.
        /// </summary>
        public bool IsFavoriteList
        {
            get => isFavoriteList;
            set
            {
                isFavoriteList = value;
                UpdateMyFavoriteHeight();
                RaisePropertyChanged(() => IsFavoriteList);
            }
        }

        /// <summary>
        /// Read-only view of the loading guard. LoadCommentedListAsync sets it and
        /// CommentedListLoadingFinished clears it after a delay.
        /// </summary>
        public bool IsGettingCommentedList => isGettingCommentedList;

        public FamilyKeyInfoResponseDataModel Info
        {
            get => info;
            set
            {
                info = value;
                RaisePropertyChanged(() => Info);
            }
        }

        /// <summary>
        /// Skips all loading once after an article was opened on Android. Otherwise it resolves the
        /// displayed child, reloads both lists from scratch and selects the favorites tab.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);
            if (isIgnoreInitializeAsync)
            {
                isIgnoreInitializeAsync = false;
                return;
            }
            // IsBusy also makes LoadNextCommentedListAsync return early, so scrolling cannot
            // request a page while the initial load runs.
            IsBusy = true;
            try
            {
                var response = await AccountUtil.PopFamilyKeyInfoAsync();
                // SettingsService.DisplayChildren is the index into the children list; the child
                // chosen here supplies the customer number and school year used later.
                currentUser = response.Children[SettingsService.DisplayChildren];
                await InitializeMyArticleAsync();
                DisplayFavoriteList();
            }
            catch (Exception ex)
            {
                // The initialization error dialog is shown only once. The app-wide flag is set
                // before the first HandleException call, and later failures only lower IsBusy and
                // return.
                if (AppStatusService.Instance.IsShownErrorDialogAtInit)
                {
                    IsBusy = false;
                    return;
                }
                AppStatusService.Instance.IsShownErrorDialogAtInit = true;
                await HandleException(ex, true);
            }
            finally
            {
                // Runs on success, on error and on the early return, so a failed load cannot leave
                // paging blocked. It clears the flag at once, ahead of the delayed reset in
                // CommentedListLoadingFinished.
                isGettingCommentedList = false;
            }
            IsBusy = false;
        }

        /// <summary>
        /// Called for each appearing row. Only the row that is currently last in CommentList,
        /// compared by reference, asks for the next page, and it passes its index for the duplicate
        /// check.
        /// </summary>
        public async Task ListViewMyComment_ItemAppearing(CommentLayoutItem item, int itemIndex)
        {
            if (CommentList.Last() == item)
            {
                await LoadNextCommentedListAsync(itemIndex);
            }
        }

        /// <summary>
        /// Alternates the favorite height between the display height and that height plus 0.001, so
        /// two consecutive calls never assign the same value. With a 2400 display, 2400 becomes
        /// 2400.001 and then 2400 again.
        /// </summary>
        public void UpdateMyFavoriteHeight()
        {
            if (DeviceUtils.IsIOS() || DeviceUtils.IsAndroid())
            {
                if (FavoriteListDeviceHeight == DeviceDisplay.MainDisplayInfo.Height)
                {
                    FavoriteListDeviceHeight = DeviceDisplay.MainDisplayInfo.Height + 0.001;
                }
                else
                {
                    FavoriteListDeviceHeight = DeviceDisplay.MainDisplayInfo.Height;
                }
            }
        }

        /// <summary>
        /// Requests the next comment page when the last row appears. It returns early while a load
        /// or other busy work is running, records the index, and asks the helper whether more rows
        /// can be loaded, given the current row count and the all-records flag.
        /// </summary>
        public async Task LoadNextCommentedListAsync(int index)
        {
            try
            {
                if (isGettingCommentedList || IsBusy)
                    return;
                // The same row index can raise the appearing event more than once, for example on
                // re-layout. Remembering the last index means one row triggers at most one page
                // request. The index is reset when the list is cleared, so a fresh list can page
                // again from its last row.
                if (index == preIndexByCommentedList)
                {
                    return;
                }
                preIndexByCommentedList = index;
                if (helper.CheckMyCommentCanContinueToLoad(CommentList.Count(), isReturnAllCommentedRecords))
                {
                    IsBusy = true;
                    // The counter is raised before the request, so the first scroll sends
                    // ScrolledCount "1" and the total count is not parsed again.
                    CommentedListScrollCount++;
                    await LoadCommentedListAsync();
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
                // Clears the load guard so that a later row can try again after an error.
                isGettingCommentedList = false;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Resets the paging cursor and the collection before fetching, so the request goes out as
        /// the first page with ScrolledCount "0".
        /// </summary>
        public async Task InitializeMyCommentAsync()
        {
            ClearMyCommentListArticle();
            await LoadCommentedListAsync();
        }

        /// <summary>
        /// Replaces the favorite collection before loading, so the count check in
        /// LoadFavoriteListAsync compares against an empty list and the whole response is added.
        /// </summary>
        public async Task InitializeMyFavoriteAsync()
        {
            ClearMyFavoriteListArticle();
            await LoadFavoriteListAsync();
        }

        /// <summary>
        /// Comments are loaded before favorites, and each loader catches its own errors in a
        /// try/catch.
        /// </summary>
        private async Task InitializeMyArticleAsync()
        {
            await InitializeMyCommentAsync();
            await InitializeMyFavoriteAsync();
        }

        /// <summary>
        /// Fetches one page of the parent's own comments. The guard stops overlapping calls.
        /// Without a login (IsNoAuth) no request is made, and only the finishing steps run on the
        /// list as it stands.
        /// </summary>
        private async Task LoadCommentedListAsync()
        {
            try
            {
                if (isGettingCommentedList)
                {
                    return;
                }
                // Set before the first await, so a second call that arrives during the request
                // returns at the guard above.
                isGettingCommentedList = true;

                if (!AppCacheService.IsNoAuth)
                {
                    // SortType and IsCommentedMyself are both sent as "1". The last-row serial and
                    // like count form the cursor for the pages after the first.
                    var commentListRequest = new CommentListRequestModel
                    {
                        EducationInfoContentSerial = string.Empty,
                        SortType = 1.ToString(),
                        IsCommentedMyself = 1.ToString(),
                        ScrolledCount = CommentedListScrollCount.ToString(),
                        LastRowCommentSerial = lastRowCommentSerial,
                        LastRowLikeCount = lastRowLikeCount,
                    };

                    // ネイティブから親IDを取得する処理
                    var response = await familyKeyService.PopFamilyKeyInfoAsync();
                    commentListRequest.ParentSerial = response.ParentSerial;

                    // 処理内容 : 親が書いたコメント一覧を取得する
                    var commentListResponse = await commentService.GetCommentListNoAuthAsync(commentListRequest);
                    var commentLayoutItemList = commentListResponse?.ResponseData?.CommentList?.ToList();
                    // The total is taken only from the first page. int.Parse throws on a
                    // non-numeric count, and that exception is handled by the catch below.
                    if (commentListResponse != null && CommentedListScrollCount == 0)
                    {
                        AllCommentCount = int.Parse(commentListResponse.ResponseData.CommentCount);
                        // The helper builds the label text from the total, and the setter then
                        // wraps it in parentheses.
                        CommentCount = helper.SetCommentCountLabel(AllCommentCount);
                    }
                    if (commentLayoutItemList != null)
                    {
                        // Rows are appended only when the helper accepts the current count, the
                        // number of rows returned and the all-records flag.
                        var nosRecordsObtained = commentLayoutItemList.Count();
                        if (helper.CheckMyCommentCanBeLoaded(CommentList.Count(), nosRecordsObtained, isReturnAllCommentedRecords))
                        {
                            for (int i = 0; i < nosRecordsObtained; i++)
                            {
                                // On the first page this branch is taken once, at i = 0, where
                                // index 0 equals i. It sets isSetCommentCount, so every later row
                                // goes through the else branch.
                                if (CommentedListScrollCount == numberOfZero && ! isSetCommentCount)
                                {
                                    isSetCommentCount = true;
                                    var item = new CommentLayoutItem(commentLayoutItemList[0]);
                                    CommentList.Add(item);
                                }
                                else
                                {
                                    CommentList.Add(new CommentLayoutItem(commentLayoutItemList[i]));
                                }
                                // The page's final row becomes the cursor. For example, a page of
                                // 20 rows stores the CommentSerial and LikedCount of row 19 for
                                // the next request.
                                if (i == nosRecordsObtained - 1)
                                {
                                    lastRowCommentSerial = commentLayoutItemList[i].CommentSerial;
                                    lastRowLikeCount = commentLayoutItemList[i].LikedCount;
                                }
                            }
                            // Stored only when rows were appended. A page the helper rejects keeps
                            // the previous flag.
                            isReturnAllCommentedRecords = commentListResponse.ResponseData.AllRecordReturnFlag;
                        }
                    }
                }
                // Runs on every path without an error, including the no-auth case, so the guard
                // release and the visibility flags happen even when nothing was fetched.
                CommentedListLoadingFinished();
                // Fallback for a label that was never set, which then shows "（0）".
                if (string.IsNullOrEmpty(CommentCount))
                {
                    CommentCount = "0";
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
                CommentedListLoadingFinished();
            }
        }

        /// <summary>
        /// Releases the load guard 500 ms later, on a background task that is not awaited. Rows
        /// that appear right after a page is added therefore cannot start another load within that
        /// window. The visibility flags update at once.
        /// </summary>
        private void CommentedListLoadingFinished()
        {
            Task.Run(async () =>
            {
                await Task.Delay(500);
                isGettingCommentedList = false;
            });
            IsCommentList = CommentList.Count() > numberOfZero;
            IsMyArticleWaitingCompleted = true;
        }

        /// <summary>
        /// Loads all favorites in one request. Without a login, the article numbers come from the
        /// locally stored list and their details from the no-auth endpoint. With a login,
        /// Session.Id selects the list. The count label comes from the server's FavoriteCount
        /// string.
        /// </summary>
        private async Task LoadFavoriteListAsync()
        {
            try
            {
                if (AppCacheService.IsNoAuth)
                {
                    // An empty local list gives the "0" label without calling the server.
                    var noauthFavoriteResponse = AccountUtil.GetNoAuthFavoriteList();
                    if (noauthFavoriteResponse.Count > 0)
                    {
                        var noauthFavoriteEduRequest = new FavoriteArticleNoAuthListRequestModel
                        {
                            EducationSeqNoList = noauthFavoriteResponse
                        };
                        var noauthFavoriteListResponse = await educationService.GetFavoriteNoAuthListAsync(noauthFavoriteEduRequest);
                        // This local favoriteList shadows the field, so this.favoriteList below
                        // means the field, and rows are added through the FavoriteList property.
                        var favoriteList = noauthFavoriteListResponse?.ResponseData?.FavoriteList?.ToList();
                        if (noauthFavoriteListResponse != null)
                        {
                            this.FavoriteCount = noauthFavoriteListResponse.ResponseData.FavoriteCount;
                        }
                        if (favoriteList != null)
                        {
                            var countFullFavorite = favoriteList.Count();
                            // Rows are added only when the server returned more items than the
                            // list shows, and then the whole response is appended, not just the
                            // difference. An empty list with 3 results gets 3 rows; a list showing
                            // 3 with 3 returned gets none.
                            if (countFullFavorite > this.favoriteList.Count())
                            {
                                for (int i = 0; i < countFullFavorite; i++)
                                {
                                    isSetFavoriteCount = true;
                                    this.FavoriteList.Add(new FavoriteLayoutItem(favoriteList[i]));
                                }
                            }
                        }
                        else
                        {
                            this.FavoriteCount = ZeroDisplayContents;
                        }
                    }
                    else
                    {
                        this.FavoriteCount = ZeroDisplayContents;
                    }
                }
                else
                {
                    // Authenticated branch, with the same count and append rules as above, keyed
                    // by Session.Id.
                    var favoriteListResponse = await educationService.GetFavoriteListAsync(Session.Id);
                    var favoriteList = favoriteListResponse?.ResponseData?.FavoriteList?.ToList();
                    if (favoriteListResponse != null)
                    {
                        this.FavoriteCount = favoriteListResponse.ResponseData.FavoriteCount;
                    }
                    if (favoriteList != null)
                    {
                        var countFullFavorite = favoriteList.Count();
                        if (countFullFavorite > this.favoriteList.Count())
                        {
                            for (int i = 0; i < countFullFavorite; i++)
                            {
                                isSetFavoriteCount = true;
                                this.FavoriteList.Add(new FavoriteLayoutItem(favoriteList[i]));
                            }
                        }
                    }
                    else
                    {
                        this.FavoriteCount = ZeroDisplayContents;
                    }
                }
                // Fallback in case neither branch set a label.
                if (string.IsNullOrEmpty(FavoriteCount))
                {
                    FavoriteCount = "0";
                }
                FavoriteListLoadingFinished();
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
                FavoriteListLoadingFinished();
            }
        }

        /// <summary>
        /// There is no guard to release here, unlike the comment version. Setting IsFavoriteList
        /// also toggles the favorite height.
        /// </summary>
        private void FavoriteListLoadingFinished()
        {
            IsFavoriteList = FavoriteList.Count() > numberOfZero;
            IsMyArticleWaitingCompleted = true;
        }

        /// <summary>
        /// Asks for confirmation and deletes the comment on the server. On success it removes the
        /// row and updates the count label. The action sheet is awaited before the try, so only the
        /// later steps fall under its catch.
        /// </summary>
        private async Task DeleteCommentedArticleAsync(CommentLayoutItem item)
        {
            string answer =null;
            // Only Android gives the action sheet a title; other platforms pass null.
            if (DeviceUtils.IsAndroid()) {
                answer = Const.COMMENT_DELETE_TITLE;
            }
            var action = await App.Current.MainPage.DisplayActionSheet(answer, Const.CANCEL, Const.POPUP_DELETION);
            try
            {
                // A dismissed sheet gives null or empty, and Cancel gives Const.CANCEL; in both
                // cases nothing changes.
                if (!string.IsNullOrEmpty(action) && action != Const.CANCEL)
                {
                    // Stays true across the request and the success alert, and the finally block
                    // lowers it on every path.
                    IsDeleteNow = true;

                    var response = await commentService.DeleteCommentAsync(item.CommentSerial, Session.Id);
                    // Success is judged only by the header return code. Any other code shows the
                    // failure alert and keeps the row.
                    if (response.ResponseHeader.ReturnCode == ResponseType.Success.Value)
                    {
                        // The success alert is awaited before the list changes, so the row stays
                        // visible until the alert is dismissed.
                        await AppEssentialService.DisplayAlert(Const.COMMENT_DELETE_OK, string.Empty, Const.POPUP_OK);

                        // The helper returns the collection to bind, and it is assigned back
                        // through the property so the view is notified.
                        CommentList = helper.DeleteCommentList(CommentList, item);


                        IsCommentList = CommentList.Count() > numberOfZero;
                        // When the last comment is removed, the label shows "（0）" and the paging
                        // state is reset, so the next load starts again from the first page.
                        if (!IsCommentList)
                        {
                            CommentCount = "0";
                            ClearMyCommentListArticle();
                        }
                        else
                        {
                            // Otherwise the total is decremented locally, for example from 12 to
                            // 11, and the helper rebuilds the label without asking the server.
                            AllCommentCount--;
                            CommentCount = helper.SetCommentCountLabel(AllCommentCount);
                        }
                        // The delete event records the serial of the removed comment.
                        MeasureUtils.MeasureContentId("event_comment_delete", new MeasureContentModel
                        {
                            CommentId = item.CommentSerial
                        });
                    }
                    else
                    {
                        await AppEssentialService.DisplayAlert(Const.COMMENT_DELETE_NG, string.Empty, Const.POPUP_CLOSE);
                    }
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
            finally
            {
                IsDeleteNow = false;
            }
        }

        /// <summary>
        /// Removes a favorite after confirmation. With a login, the server is updated and the label
        /// comes from the remaining local rows. Without one, the article is dropped from the
        /// locally stored list and the label is refreshed from the server for the articles still
        /// stored.
        /// </summary>
        private async Task DeleteFavoriteArticleAsync(FavoriteLayoutItem item)
        {
            string answer = null;
            if (DeviceUtils.IsAndroid())
            {
                answer = Const.FAVORITE_DELETE_TITLE;
            }
            var action = await App.Current.MainPage.DisplayActionSheet(answer, Const.CANCEL, Const.POPUP_DELETION);
            try
            {
                if (!string.IsNullOrEmpty(action) && action != Const.CANCEL)
                {
                    IsDeleteNow = true;

                    if (!AppCacheService.IsNoAuth)
                    {
                        var inRequest = new FavoriteUpdateRequestModel
                        {
                            ContentSeqNo = item.ContentSeqNo,
                            FavoriteState = DeleteParameter
                        };
                        // The row is removed once the update call returns. If the call throws, the
                        // local removal is skipped and the catch takes over.
                        await educationService.UpdateFavoriteListAsync(inRequest, Session.Id);
                        FavoriteList = helper.DeleteFavoriteList(FavoriteList, item);
                        IsFavoriteList = FavoriteList.Count() > numberOfZero;
                        if (!IsFavoriteList)
                        {
                            FavoriteCount = "0";
                            ClearMyFavoriteListArticle();
                        }
                        else
                        {
                            // The count comes from the local rows, so 4 rows left gives "（4）",
                            // rather than from a server total.
                            FavoriteCount = FavoriteList.Count.ToString();
                        }
                        DependencyService.Get<IMessageService>().ShowToast(Const.FAVORITE_DELETE, true);
                        // Tells other listeners that this content is no longer a favorite. The
                        // no-auth branch below sends no such message.
                        WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((item.ContentSeqNo, false)));
                    }
                    else
                    {
                        // Without a connection, the thrown exception carries the communication
                        // error message to HandleException before the stored list or the rows
                        // change.
                        if (!IsConnected)
                        {
                            throw new Exception(Const.COMMUNICATION_ERROR_MESSAGE);
                        }
                        AccountUtil.RemoveNoAuthFavoriteList(item.ContentSeqNo);
                        FavoriteList = helper.DeleteFavoriteList(FavoriteList, item);
                        IsFavoriteList = FavoriteList.Count() > numberOfZero;
                        // Re-reads the stored list after the removal. When it is now empty, the
                        // label becomes "（0）" without a request.
                        var noauthFavoriteResponse = AccountUtil.GetNoAuthFavoriteList();
                        if (noauthFavoriteResponse.Count > 0)
                        {
                            var noauthFavoriteEduRequest = new FavoriteArticleNoAuthListRequestModel
                            {
                                EducationSeqNoList = noauthFavoriteResponse
                            };
                            // This response is used only for its FavoriteCount, because the rows
                            // have already been removed locally.
                            var noauthFavoriteListResponse = await educationService.GetFavoriteNoAuthListAsync(noauthFavoriteEduRequest);
                            var favoriteList = noauthFavoriteListResponse?.ResponseData?.FavoriteList?.ToList();
                            if (noauthFavoriteListResponse != null)
                            {
                                this.FavoriteCount = noauthFavoriteListResponse.ResponseData.FavoriteCount;
                            }
                        }
                        else
                        {
                            this.FavoriteCount = "0";
                        }

                        DependencyService.Get<IMessageService>().ShowToast(Const.FAVORITE_DELETE, true);
                    }

                    // Recorded for both branches once the sheet was confirmed, using the removed
                    // item's number, title and URL.
                    await MeasureUtils.MeasureWebContentWithChild("event_favorite_off", new MeasureContentModel
                    {
                        ContentId = item.ContentSeqNo,
                        ContentTitle = item.FavoriteContentTitle,
                        ContentCategory = "My記事 " + additionalFavoriteTitleForTealium,
                        ContentURL = item.ArticleURL
                    });
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
            finally
            {
                IsDeleteNow = false;
            }
        }

        /// <summary>
        /// Opens an article in the comment-enabled web view or the plain one, chosen by the
        /// article's comment display flag. A non-empty contentSerial argument overrides the
        /// article's own serial. The returned code decides whether a password modal follows or a
        /// view event is recorded, and any failure shows an error dialog whose code depends on the
        /// school year.
        /// </summary>
        private async Task GetEducationInfoDetailAsync(EducationInfoModel education, string contentSerial = "")
        {
            try
            {
                // An article without a URL gets a not-found alert, and nothing is opened or
                // recorded.
                if (string.IsNullOrEmpty(education.ContentUrl))
                {
                    await AppEssentialService.DisplayAlert("エラー", "ページが見つかりません", "OK");
                    return;
                }

                // ネイティブから親IDを取得する処理
                var res = await AccountUtil.PopFamilyKeyInfoAsync();

                // ContentURL にパラメータを付与する
                var contentUrl = UriHelper.CombineQuery(education.ContentUrl, "s_app_id=" + res.ParentSerial + "&transit=app");
                // The child is re-read here, so the customer number, registration status and
                // school year used below match the current display setting.
                currentUser = res.Children[SettingsService.DisplayChildren];
                var contentTitle = education.Title;
                // Callers pass the serial from the tapped row; when it is empty, the article's own
                // serial is used. An empty result also turns off the article favorite option
                // through UseArticleFavorite.
                if (string.IsNullOrEmpty(contentSerial))
                {
                    contentSerial = education.ContentSerial;
                }

                // 教育情報WEBページ（コメント機能付）
                if (CommentUtil.IsCommentDisplay(education.IsCommentDisplay))
                {
                    // The comment-enabled view opens with the comment section open and sorted by
                    // like count, and it passes this view model as the transition source.
                    var request = new WebViewRequestModel()
                    {
                        ContentUrl = contentUrl,
                        ContentSerial = contentSerial,
                        ContentTitle = contentTitle,
                        ContentCategory = Const.CATEGORY_LABEL_FOR_TEALIUM_ON_ECUCATION,
                        EducationInfoContentSerial = contentSerial,
                        UseArticleFavorite = !string.IsNullOrEmpty(contentSerial),
                        IsFavoriteArticle = education.IsFavorite,
                        FavoriteChangeAction = (isFavorite) =>
                        {
                            education.IsFavorite = isFavorite;
                            WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((education.ContentSerial, isFavorite)));
                        }, 
                        TransitionSourceViewModel = this,
                  
                        CommentRequestModel = new CommentWebViewRequestModel
                        {
                            DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                             SortStatus = CommentSortStatusEnum.LikeCount
                        }
                    };

                    openBrowserOrWebViewReturnCode = await AppEssentialService.OpenBrowserOrCommentWebViewAsync(
                        request,
                        currentUser.CustomerNumber,
                        currentUser.RegistrationStatus,
                        NavigationService,
                        false);  // 共通処理

                }
                // 教育情報WEBページ（コメント機能なし）
                else
                {

                    // The plain view carries the same URL, serial, title and favorite callback,
                    // without the comment settings. In both branches the callback updates the
                    // article model and broadcasts the new state.
                    var request = new WebViewRequestModel()
                    {
                        ContentUrl = contentUrl,
                        ContentSerial = contentSerial,
                        ContentTitle = contentTitle,
                        ContentCategory = Const.CATEGORY_LABEL_FOR_TEALIUM_ON_ECUCATION,
                        EducationInfoContentSerial = contentSerial,
                        UseArticleFavorite = !string.IsNullOrEmpty(contentSerial),
                        IsFavoriteArticle = education.IsFavorite,
                        FavoriteChangeAction = (isFavorite) =>
                        {
                            education.IsFavorite = isFavorite;
                            WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((education.ContentSerial, isFavorite)));
                        },
                    };

                    openBrowserOrWebViewReturnCode = await AppEssentialService.OpenBrowserOrWebViewAsync(
                        request,
                        currentUser.CustomerNumber,
                        currentUser.RegistrationStatus,
                        NavigationService,
                        false);  // 共通処理
                }

                // パスワード認証モーダル表示処理
                switch (openBrowserOrWebViewReturnCode)
                {
                    // Codes "3" and "6" show the password modal. Its callback calls this method
                    // again with the same article and serial, so the open is retried after the
                    // password step.
                    case "3":
                    case "6":
                        await ModalService.ShowPasswordModal(new Models.Password.PasswordPopupRequestModel()
                        {
                            CustomerNumber = currentUser.CustomerNumber,
                            Origin = (int)PasswordInputPageOriginType.HomePageMyArticle,
                            ReturnCode = openBrowserOrWebViewReturnCode,
                            Item = education,
                            URL = contentUrl,
                            CallbackAction = async () => await GetEducationInfoDetailAsync(education, contentSerial),
                        });
                        break;
                    // Codes "1" and "2" record the view event for the opened URL; any other code
                    // does nothing more.
                    case "2":
                    case "1":
                        await MeasureEvent(contentUrl);
                        break;
                    default:
                        break;
                }

                // On Android, the next InitializeAsync call returns without reloading the lists.
                if (DeviceUtils.IsAndroid())
                {
                    isIgnoreInitializeAsync = true;
                }
            }
            catch (Exception)
            {
                // S1–S6, C1–C3 and K1–K3 each map to their own message code, and any other school
                // year keeps VIEW_130000. If the failure happened before currentUser was re-read,
                // the child set by an earlier call is used.
                var SchoolYearMessageCode = Const.VIEW_130000;
                switch (currentUser.SchoolYear)
                {
                    case var v when v == SchoolYearType.S1.Value:
                    case var v2 when v2 == SchoolYearType.S2.Value:
                    case var v3 when v3 == SchoolYearType.S3.Value:
                    case var v4 when v4 == SchoolYearType.S4.Value:
                    case var v5 when v5 == SchoolYearType.S5.Value:
                    case var v6 when v6 == SchoolYearType.S6.Value:
                        SchoolYearMessageCode = Const.VIEW_130100;
                        break;
                    case var v7 when v7 == SchoolYearType.C1.Value:
                    case var v8 when v8 == SchoolYearType.C2.Value:
                    case var v9 when v9 == SchoolYearType.C3.Value:
                        SchoolYearMessageCode = Const.VIEW_130200;
                        break;
                    case var v10 when v10 == SchoolYearType.K1.Value:
                    case var v11 when v11 == SchoolYearType.K2.Value:
                    case var v12 when v12 == SchoolYearType.K3.Value:
                        SchoolYearMessageCode = Const.VIEW_130300;
                        break;
                }
                var message = new DialogMessage(Const.LOCATION_CLIANT, SchoolYearMessageCode, Const.FAILURE_EDUCATIONINFO_3001, Const.UNKNOWN_ERROR_MESSAGE);
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, message.Message, "OK");
            }
        }

        /// <summary>
        /// Opens the article behind a commented row. Closed rows are ignored. Otherwise the detail
        /// is fetched by the row's content serial and opened, and the link event records the
        /// fetched article's serial, title and URL.
        /// </summary>
        private async Task CommentedArticleDetailAsync(CommentLayoutItem item)
        {
            try
            {
                if (!item.IsOpenStatus)
                {
                    return;
                }
                var request = new EducationInfoDetailRequestModel
                {
                    ContentSerial = item.ContentSerial
                };

                // Session?.Id passes null when there is no session.
                var response = await educationService.GetEducationInfoDetailAsync(request, Session?.Id);

                await GetEducationInfoDetailAsync(response, item.ContentSerial);

                await MeasureUtils.MeasureWebContentWithChild("event_comment_link", new MeasureContentModel
                {
                    ContentId = response.ContentSerial,
                    ContentTitle = response.Title,
                    ContentCategory = "My記事 " + additionalCommentTitleForTealium,
                    ContentURL = response.ContentUrl
                });
            }
            catch (Exception ex)
            {

                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Same flow for a favorite row, using the row's ContentSeqNo as the serial. Without a
        /// login the no-auth endpoint is used, and the event records the row's own title and URL.
        /// </summary>
        private async Task FavoriteArticleDetailAsync(FavoriteLayoutItem item)
        {
            try
            {
                if (!item.IsFavoriteOpenStatus)
                {
                    return;
                }
                var request = new EducationInfoDetailRequestModel
                {
                    ContentSerial = item.ContentSeqNo
                };

                EducationInfoModel response = null;
                if (!AppCacheService.IsNoAuth)
                {
                    response = await educationService.GetEducationInfoDetailAsync(request, Session?.Id);

                    await GetEducationInfoDetailAsync(response, item.ContentSeqNo);
                }
                else
                {
                    response = await educationService.GetEducationInfoDetailNoAuthAsync(request);
                    await GetEducationInfoDetailAsync(response, item.ContentSeqNo);
                }

                await MeasureUtils.MeasureWebContentWithChild("event_favorite_link", new MeasureContentModel
                {
                    ContentId = item.ContentSeqNo,
                    ContentTitle = item.FavoriteContentTitle,
                    ContentCategory = "My記事 " + additionalFavoriteTitleForTealium,
                    ContentURL = item.ArticleURL
                });
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);

            }
        }

        /// <summary>
        /// Switches the tab to comments and reports a screen view both to Tealium and to the Calmerex
        /// service.
        /// </summary>
        private void DisplayCommentList()
        {
            IsDisplayComment = true;
            IsDisplayFavorite = false;
            TealiumSettings.TrackViewIdName(viewMyCommentId, viewMyCommentName);
            DependencyService.Get<ICalmerexService>().ViewIdName(viewMyCommentId, viewMyCommentName);
        }

        /// <summary>
        /// Favorites-tab counterpart of DisplayCommentList. InitializeAsync calls it, so the
        /// favorites tab is selected after loading.
        /// </summary>
        private void DisplayFavoriteList()
        {
            IsDisplayComment = false;
            IsDisplayFavorite = true;
            TealiumSettings.TrackViewIdName(viewMyFavoriteListId, viewMyFavoriteListName);
            DependencyService.Get<ICalmerexService>().ViewIdName(viewMyFavoriteListId, viewMyFavoriteListName);
        }

        private void BackHomeView()
        {
            NavigationService.NavigateToPreviousPage();
        }

        /// <summary>
        /// Resets all comment paging state: the first-page flag, the duplicate-index guard, the
        /// cursor, the scroll counter and the all-records flag. A new collection is assigned, so
        /// bindings switch to an empty list.
        /// </summary>
        private void ClearMyCommentListArticle()
        {
            isSetCommentCount = false;
            preIndexByCommentedList = 0;
            lastRowCommentSerial = string.Empty;
            lastRowLikeCount = string.Empty;
            CommentedListScrollCount = 0;
            isReturnAllCommentedRecords = "0";
            CommentList = new ObservableCollection<CommentLayoutItem>();
        }
        /// <summary>
        /// Lowers isSetFavoriteCount and binds a new empty collection.
        /// </summary>
        private void ClearMyFavoriteListArticle()
        {
            isSetFavoriteCount = false;
            FavoriteList = new ObservableCollection<FavoriteLayoutItem>();
        }

        /// <summary>
        /// Records the web view event for the child's school year. It needs a ParentSerial from the
        /// family key info and a school year matching one of the twelve listed values; otherwise
        /// nothing is tracked. Errors are swallowed, so tracking never throws to the caller.
        /// </summary>
        private async Task MeasureEvent(string uri)
        {
            try
            {
                var response = await AccountUtil.PopFamilyKeyInfoAsync();
                var eventValue = string.Empty;
                if (response != null && !string.IsNullOrEmpty(response.ParentSerial))
                {
                    switch (currentUser.SchoolYear)
                    {
                        case var v when v == SchoolYearType.S1.Value:
                        case var v2 when v2 == SchoolYearType.S2.Value:
                        case var v3 when v3 == SchoolYearType.S3.Value:
                        case var v4 when v4 == SchoolYearType.S4.Value:
                        case var v5 when v5 == SchoolYearType.S5.Value:
                        case var v6 when v6 == SchoolYearType.S6.Value:
                            eventValue = eventShoName;
                            break;
                        case var v7 when v7 == SchoolYearType.C1.Value:
                        case var v8 when v8 == SchoolYearType.C2.Value:
                        case var v9 when v9 == SchoolYearType.C3.Value:
                            eventValue = eventChuName;
                            break;
                        case var v10 when v10 == SchoolYearType.K1.Value:
                        case var v11 when v11 == SchoolYearType.K2.Value:
                        case var v12 when v12 == SchoolYearType.K3.Value:
                            eventValue = eventKouName;
                            break;

                    }
                    if (!string.IsNullOrEmpty(eventValue))
                    {
                        // The tracked URL gets the s_app_id and transit query built from the
                        // freshly read ParentSerial.
                        TealiumSettings.TrackEvent( eventValue, new Dictionary<string, object>
                            {
                                {"webviewURL",  UriHelper.CombineQuery(uri, "s_app_id=" + response.ParentSerial + "&transit=app")}
                            });
                    }
                }
            }
            catch
            {
            }
        }
    }
}
