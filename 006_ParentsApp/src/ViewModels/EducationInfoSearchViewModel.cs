/*
 * Runs a search screen that finds education articles and bulletin-board questions by keyword and
 * school year, and shows them in two tabs backed by virtual list adapters. A typed search or a
 * history search first clears both result sets and fetches education items through
 * GetEducationList. The community search runs only when that returns nothing, and the visible tab
 * switches to community only if that search finds something. The view drives paging through
 * LoadNextEducationInfoAsync and LoadNextCommunityInfoAsync, which reuse the same fetch methods
 * and append to both the observable collection and its adapter. Opening an education item may pass
 * through member checks and a child password popup whose login retries the same open, and
 * searches, opens and tab switches each send a measurement event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Community;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Measure;
using ParentsApp.Models.Types;
using ParentsApp.Services.Auth;
using ParentsApp.Services.ChildAuth;
using ParentsApp.Services.Community;
using ParentsApp.Services.Education;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// View model bound to the search page. The view sets the hook actions declared below, and each
    /// is invoked with the null-conditional operator, so an unassigned hook is simply skipped.
    /// </summary>
    public class EducationInfoSearchViewModel : ViewModelBase
    {
        private readonly IFamilyKeyService familyKeyService;
        private readonly IEducationService educationService;
        private readonly IAuthService authService;
        private readonly IChildAuthService childAuthService;
        private readonly ICommunityService communityService;

        /// <summary>
        /// Page sizes for education results: the first request fills the initial batch, later
        /// scroll requests add batches, and paging stops once the collection reaches
        /// maxEducationInfo (30 plus one batch of 70 gives 100). GetEducationList's scroll-count
        /// formula uses the first two values.
        /// </summary>
        private readonly int initializeEducationInfoNum = 30;
        private readonly int addEducationInfoNum = 70;
        private readonly int maxEducationInfo = 100;

        /// <summary>
        /// Community counterparts of the education page sizes: 12 first, then batches of 50, with
        /// 112 being the first batch plus two more batches.
        /// </summary>
        private readonly int initializeCommunityInfoNum = 12;
        private readonly int addCommunityInfoNum = 50;
        private readonly int maxCommunityInfo = 112;

        /// <summary>
        /// Value of the response's all-record flag that marks the last education page. Any other
        /// value, including null, leaves education paging enabled.
        /// </summary>
        private readonly string trueIsAllRecordReturn = "1";

        /// <summary>
        /// Upper bound on saved history entries, applied while SearchEducationInfosAsync rebuilds
        /// the history list.
        /// </summary>
        private readonly int maxSearchHistoryCount = 10;

        /// <summary>
        /// Typed input with more words than this sets IsInputError and skips the search. The two
        /// space strings below let the splitters treat a full-width space the same as an ASCII
        /// space.
        /// </summary>
        private readonly int maxSearchKeywordCount = 3;
        private readonly string halfSpace = " ";

        private readonly string fullSpace = "　";

        /// <summary>
        /// Tab identifiers passed to TabSwichAsync and on to the tab-switch measurement. Only the
        /// education name is compared, so any other value selects the community tab.
        /// </summary>
        private readonly string educationTabName = "教育情報";
        private readonly string communityTabName = "掲示板";

        /// <summary>
        /// Header text for the idle screen and for the results screen. The constructor sets the
        /// first, and every completed search sets the second.
        /// </summary>
        private readonly string headerSearch = "検索";
        private readonly string headerSearchResult = "検索結果";

        /// <summary>
        /// Fixed category and sort codes sent with every community list request.
        /// </summary>
        private readonly string searchCommunityInfoCategoryParameter = "00";
        private readonly string searchCommunityInfoSortParameter = "1";

        /// <summary>
        /// Event name shared by both measurement calls in GetEducationInfoDetailAsync: the
        /// community-redirect path and the browser or web-view path.
        /// </summary>
        private readonly string detailEventName = "event_infolist_search_detail";

        private PickerData selectedData;
        private ObservableCollection<PickerData> schoolYearList = new();

        private ObservableCollection<string> searchHistories = new();
        /// <summary>
        /// Each adapter holds the same items as its matching observable collection. A first page
        /// replaces the adapter, and later pages append to its Items.
        /// </summary>
        private VirtualListViewAdapter<VirtualListCellData> searchResultEducationInfoAdapter;

        private VirtualListViewAdapter<VirtualListCellData> searchResultCommunityInfoAdapter;
        private ObservableCollection<EducationInfoModel> searchResultEducationInfos = new();

        private ObservableCollection<CommunityInfoModel> searchResultCommunityInfos = new();
        private string searchKeyWord;
        /// <summary>
        /// Keyword of the last completed fetch. The load-more methods page with it, so editing the
        /// search box between scrolls does not mix keywords into one result list.
        /// </summary>
        private string resultKeyWord = string.Empty;

        /// <summary>
        /// Set while a command runs. The can-execute predicate of every command except
        /// ValidatePasswordCommand tests it to block re-entry.
        /// </summary>
        private bool isTapped;
        private bool isHeader;
        private bool isDisplayEducations = true;
        private bool isSearchResultMode;
        /// <summary>
        /// The education flag comes from the server's all-record flag, and the community flag comes
        /// from comparing the loaded count with SearchHitCount. When a flag is true, the matching
        /// load-more method stops requesting pages.
        /// </summary>
        private bool isAllReturnRecord;
        private bool isAllReturnRecordCommunity;
        /// <summary>
        /// Last item index reported by the view for each list, so that repeated reports of the same
        /// index do not re-check paging.
        /// </summary>
        private int educationPreIndex;
        private int communityPreIndex;
        /// <summary>
        /// True for about 500 ms after a fetch finishes. During that window the matching load-more
        /// method returns at once.
        /// </summary>
        private bool isJustGotEducationInfo;
        private bool isJustGotCommunityInfo;
        /// <summary>
        /// Set on Android after an education detail is opened. The next InitializeAsync then
        /// returns once without resetting the picker and history.
        /// </summary>
        private bool isIgnoreInitializeAsync;

        /// <summary>
        /// Shared empty list sent as PreList on every community request, and as GradeList when the
        /// selected school year has no id.
        /// </summary>
        private List<string> nullList = new List<string>();

        /// <summary>
        /// Password popup state: ShowPasswordPopup fills the customer number, name and pending
        /// education item, and RegisterChildPassword and ClosePasswordPopup read them back.
        /// </summary>
        private bool isPasswordRequired;
        /// <summary>
        /// Result of the last browser or web-view open in GetEducationInfoDetailAsync. Codes "3"
        /// and "6" raise the password popup, and ClosePasswordPopup branches on the same stored
        /// value.
        /// </summary>
        private string openBrowserOrWebViewReturnCode;
        private string customerNumber;
        private string currentName;
        private ValidatableObject<string> password;
        private EducationInfoModel childEducationModel;
        private bool isValid;

        private bool isInputError;
        private bool isDisplayCommunities;

        private string headerTitle;

        /// <summary>
        /// Cursor of the last loaded community row, sent with the next page request.
        /// GetCommunityList clears it before a first page and sets it from the last item after each
        /// fetch that has results.
        /// </summary>
        private string lastRowQuestionSeqNo;
        private string lastRowReplyCount;
        /// <summary>
        /// Total hits reported by the first community page only. Community paging ends once the
        /// loaded count reaches it.
        /// </summary>
        private int searchHitCount;

        /// <summary>
        /// Tells TabSwichAsync which community search path to use the first time the community tab
        /// is opened: true after a typed search, false after a history search.
        /// </summary>
        private bool isSearchedEducationsByInputWord;

        /// <summary>
        /// Stores the injected services, creates the password wrapper and fills the school year
        /// picker. SelectedData stays null until InitializeAsync picks the ALL entry, and both
        /// fetch methods read SelectedData.Id.
        /// </summary>
        public EducationInfoSearchViewModel(IEducationService educationService, IFamilyKeyService familyKeyService, IAuthService authService, IChildAuthService childAuthService, ICommunityService communityService)
            : base()
        {
            this.educationService = educationService;
            this.familyKeyService = familyKeyService;
            this.authService = authService;
            this.childAuthService = childAuthService;
            this.communityService = communityService;
            password = new ValidatableObject<string>();
            HeaderTitle = headerSearch;

            CreateSchoolYearList();
        }

        public ObservableCollection<PickerData> SchoolYearList
        {
            get => schoolYearList;
            set
            {
                schoolYearList = value;
                RaisePropertyChanged(() => SchoolYearList);
            }
        }

        public PickerData SelectedData
        {
            get => selectedData;
            set
            {
                selectedData = value;
                RaisePropertyChanged(() => SelectedData);
            }
        }

        /// <summary>
        /// Replacing the collection also re-evaluates IsSearchHistory. DeleteSearchHistoriesItem
        /// edits the collection in place and then reassigns it to get that notification.
        /// </summary>
        public ObservableCollection<string> SearchHistories
        {
            get => searchHistories;
            set
            {
                searchHistories = value;
                RaisePropertyChanged(() => SearchHistories);
                RaisePropertyChanged(() => IsSearchHistory);
            }
        }

        /// <summary>
        /// The setter also notifies IsSearchEducationResults. GetEducationList reassigns the same
        /// collection after appending, which is enough to refresh that flag.
        /// </summary>
        public ObservableCollection<EducationInfoModel> SearchResultEducationInfos
        {
            get => searchResultEducationInfos;
            set
            {
                searchResultEducationInfos = value;
                RaisePropertyChanged(() => SearchResultEducationInfos);
                RaisePropertyChanged(() => IsSearchEducationResults);
            }
        }

        /// <summary>
        /// Same pattern as the education results: the setter also notifies
        /// IsSearchCommunityResults.
        /// </summary>
        public ObservableCollection<CommunityInfoModel> SearchResultCommunityInfos
        {
            get => searchResultCommunityInfos;
            set
            {
                searchResultCommunityInfos = value;
                RaisePropertyChanged(() => SearchResultCommunityInfos);
                RaisePropertyChanged(() => IsSearchCommunityResults);
            }
        }

        public string SearchKeyWord
        {
            get => searchKeyWord;
            set
            {
                searchKeyWord = value;
                RaisePropertyChanged(() => SearchKeyWord);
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

        public bool IsHeader
        {
            get => isHeader;
            set
            {
                isHeader = value;
                RaisePropertyChanged(() => IsHeader);
            }
        }

        /// <summary>
        /// False both for an empty collection and for null, because the lifted comparison against a
        /// null count yields false.
        /// </summary>
        public bool IsSearchEducationResults => SearchResultEducationInfos?.Count > 0;

        public bool IsSearchCommunityResults => SearchResultCommunityInfos?.Count > 0;

        public bool IsSearchResultMode
        {
            get => isSearchResultMode;
            set
            {
                isSearchResultMode = value;
                RaisePropertyChanged(() => IsSearchResultMode);
            }
        }

        public bool IsSearchHistory => SearchHistories?.Count > 0;

        /// <summary>
        /// Together with IsTapped, decides whether RegisterPasswordCommand can run.
        /// </summary>
        public bool IsValid
        {
            get => isValid;
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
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
            get => password;
            set
            {
                password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool IsInputError
        {
            get => isInputError;
            set
            {
                isInputError = value;
                RaisePropertyChanged(() => IsInputError);
            }
        }

        public bool IsDisplayEducations
        {
            get => isDisplayEducations;
            set
            {
                isDisplayEducations = value;
                RaisePropertyChanged(() => IsDisplayEducations);
            }
        }

        public bool IsDisplayCommunities
        {
            get => isDisplayCommunities;
            set
            {
                isDisplayCommunities = value;
                RaisePropertyChanged(() => IsDisplayCommunities);
            }
        }

        public string HeaderTitle
        {
            get => headerTitle;
            set
            {
                headerTitle = value;
                RaisePropertyChanged(() => HeaderTitle);
            }
        }

        public string LastRowQuestionSeqNo
        {
            get => lastRowQuestionSeqNo;
            set
            {
                lastRowQuestionSeqNo = value;
                RaisePropertyChanged(() => LastRowQuestionSeqNo);
            }
        }

        public string LastRowReplyCount
        {
            get => lastRowReplyCount;
            set
            {
                lastRowReplyCount = value;
                RaisePropertyChanged(() => HeaderTitle);
            }
        }

        public int SearchHitCount
        {
            get => searchHitCount;
            set
            {
                searchHitCount = value;
                RaisePropertyChanged(() => SearchHitCount);
            }
        }

        public bool IsSearchedEducationsByInputWord
        {
            get => isSearchedEducationsByInputWord;
            set
            {
                isSearchedEducationsByInputWord = value;
                RaisePropertyChanged(() => IsSearchedEducationsByInputWord);
            }
        }

        /// <summary>
        /// A first page replaces this adapter through SetItemsForSearchEducationAdapter. Later
        /// pages add to its Items and call OnReloadEducationListView rather than raising a new
        /// property change.
        /// </summary>
        public VirtualListViewAdapter<VirtualListCellData> SearchResultEducationInfoAdapter
        {
            get => searchResultEducationInfoAdapter;
            set
            {
                searchResultEducationInfoAdapter = value;
                RaisePropertyChanged(() => SearchResultEducationInfoAdapter);
            }
        }

        public VirtualListViewAdapter<VirtualListCellData> SearchResultCommunityInfoAdapter
        {
            get => searchResultCommunityInfoAdapter;
            set
            {
                searchResultCommunityInfoAdapter = value;
                RaisePropertyChanged(() => SearchResultCommunityInfoAdapter);
            }
        }

        public Action OnInitializing { get; set; }

        public Action OnLooseFocusFromInputView { get; set; }

        /// <summary>
        /// The argument selects the list to scroll: true after an education fetch, false after a
        /// community fetch.
        /// </summary>
        public Action<bool> OnScrollToFirstItemPosition { get; set; }

        public Action OnReloadEducationListView { get; set; }

        public Action OnReloadCommunityListView { get; set; }

        /// <summary>
        /// Typed search: takes focus off the input first, runs the search, then marks the results
        /// as coming from typed input for TabSwichAsync. The mark is set even when the search
        /// returned early on empty input or too many words.
        /// </summary>
        public ICommand SearchEducationInfoCommand => new Command(
            async () =>
            {
                IsTapped = true;

                OnLooseFocusFromInputView?.Invoke();

                await SearchEducationInfosAsync();

                IsSearchedEducationsByInputWord = true;

                ((Command)SearchEducationInfoCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        /// <summary>
        /// Search from a tapped history entry. It marks the results as history-based, so a later
        /// first switch to the community tab uses the history path.
        /// </summary>
        public ICommand SearchEducationInfoFromHistoryCommand => new Command<string>(
            async (item) =>
            {
                IsTapped = true;

                OnLooseFocusFromInputView?.Invoke();

                await SearchEducationInfosFromHistoryAsync(item);

                IsSearchedEducationsByInputWord = false;

                ((Command)SearchEducationInfoFromHistoryCommand).ChangeCanExecute();
                IsTapped = false;
            },
            (item) => !IsTapped);

        /// <summary>
        /// Deletes the tapped history entry from the screen and from storage.
        /// </summary>
        public ICommand DeleteHistoryItemCommand => new Command<string>(
            (keyWord) =>
            {
                IsTapped = true;
                DeleteSearchHistoriesItem(keyWord);

                ((Command)DeleteHistoryItemCommand).ChangeCanExecute();
                IsTapped = false;
            },
            (index) => !IsTapped);

        public ICommand NavigationPreviousViewCommand => new Command(
            () =>
            {
                IsTapped = true;
                NavigationService.NavigateToPreviousPage();

                ((Command)NavigationPreviousViewCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        /// <summary>
        /// Clears IsFinishedMemberLogin on each tap, so the member check in
        /// GetEducationInfoDetailAsync runs again for every new open.
        /// </summary>
        public ICommand GetEducationInfoDetailCommand => new Command<EducationInfoModel>(
            async (item) =>
            {
                IsTapped = true;
                AppCacheService.IsFinishedMemberLogin = false;
                await GetEducationInfoDetailAsync(item);

                ((Command)GetEducationInfoDetailCommand).ChangeCanExecute();
                IsTapped = false;
            },
            (item) => !IsTapped);

        /// <summary>
        /// Opens a community question. The member-login flag is cleared here too, although
        /// openCommunityInfo does not read it.
        /// </summary>
        public ICommand GetCommunityInfoDetailCommand => new Command<CommunityInfoModel>(
            async (item) =>
            {
                IsTapped = true;
                AppCacheService.IsFinishedMemberLogin = false;
                await openCommunityInfo(item);

                ((Command)GetCommunityInfoDetailCommand).ChangeCanExecute();
                IsTapped = false;
            },
            (item) => !IsTapped);

        /// <summary>
        /// Sends the child login. The command is enabled only when the password has passed
        /// validation and no other command is running.
        /// </summary>
        public ICommand RegisterPasswordCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await RegisterChildPassword();

                ((Command)RegisterPasswordCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => { return !IsTapped && IsValid; });

        public ICommand ClosePasswordPopupCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await ClosePasswordPopup();

                ((Command)ClosePasswordPopupCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        /// <summary>
        /// Recomputes IsValid from Validate, which calls ValidatePassword. The standalone call
        /// before it also runs the password's validation rules.
        /// </summary>
        public ICommand ValidatePasswordCommand => new Command(
            () =>
            {
                ValidatePassword();
                IsValid = Validate();
            });

        /// <summary>
        /// Handles a forgotten password by calling NavigateToFAQ with no argument.
        /// </summary>
        public ICommand PasswordReminderCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await NavigateToFAQ(null);

                ((Command)PasswordReminderCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        /// <summary>
        /// Tab commands pass the matching tab name to TabSwichAsync and share the IsTapped guard.
        /// </summary>
        public ICommand TabSwichForEducationCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await TabSwichAsync(educationTabName);

                ((Command)TabSwichForEducationCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        public ICommand TabSwichForCommunityCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await TabSwichAsync(communityTabName);

                ((Command)TabSwichForCommunityCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () => !IsTapped);

        /// <summary>
        /// Skips exactly one call when isIgnoreInitializeAsync is set. Clearing the flag lets the
        /// next call run normally.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            if (isIgnoreInitializeAsync)
            {
                isIgnoreInitializeAsync = false;
                return;
            }

            IsBusy = true;
            try
            {
                await base.InitializeAsync(navigationData);

                // Defaults the picker to the ALL school year, matched by id in the list built by
                // CreateSchoolYearList.
                var schoolYearModalData = new PickerData(SchoolYearType.ALL);
                SelectedData = SchoolYearList.FirstOrDefault(x => x.Id == schoolYearModalData.Id);

                // Search history is reloaded from storage on every initialize that is not skipped.
                SearchHistories = new ObservableCollection<string>(educationService.GetSearchEducationHistories());

                OnInitializing?.Invoke();

                IsHeader = true;

                // IsBusy is cleared before the connectivity check, so the offline case reaches
                // HandleException with the busy indicator already off.
                IsBusy = false;
                if (!IsConnected)
                {
                    // An empty exception sends the offline state through the shared
                    // HandleException path.
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Typed search flow: checks the word count, clears both result sets, fetches education
        /// items and rewrites the history. When no education item comes back it also runs the
        /// community search.
        /// </summary>
        private async Task SearchEducationInfosAsync()
        {
            try
            {
                IsInputError = false;
                // Null or empty input does nothing. Whitespace-only input splits into zero words
                // and also does nothing.
                if (!string.IsNullOrEmpty(SearchKeyWord))
                {
                    var keywordCount = SplitSearchKeyWord(SearchKeyWord).Count;
                    if (keywordCount != 0)
                    {
                        // Example: "a b c d" splits into 4 words, which is more than 3, so only
                        // IsInputError is set and no request is sent.
                        if (keywordCount > maxSearchKeywordCount)
                        {
                            IsInputError = true;
                            return;
                        }

                        IsBusy = true;

                        // Resetting both collections makes GetEducationList treat this as a first
                        // page with scroll count 0, and leaves the community tab empty until it is
                        // searched.
                        SearchResultEducationInfos = new ObservableCollection<EducationInfoModel>();
                        SearchResultCommunityInfos = new ObservableCollection<CommunityInfoModel>();

                        IsDisplayCommunities = false;
                        IsDisplayEducations = true;

                        await GetEducationList(SearchKeyWord);

                        OnScrollToFirstItemPosition?.Invoke(true);

                        // The new keyword goes first, followed by previous entries until ten are
                        // held. An earlier identical entry is not removed, so the same keyword can
                        // appear twice. With 10 saved entries, the oldest one is dropped.
                        var searchHistories = new ObservableCollection<string>();
                        searchHistories.Add(SearchKeyWord);
                        foreach (var item in SearchHistories)
                        {
                            if (searchHistories.Count >= maxSearchHistoryCount)
                            {
                                break;
                            }

                            searchHistories.Add(item);
                        }

                        // Saved before the property swap, so storage and screen hold the same
                        // list.
                        educationService.SaveSearchEducationHistories(searchHistories.ToList());

                        SearchHistories = searchHistories;

                        // Falls back to the community search only when education returned nothing.
                        // The community tab is shown only if that search finds results; otherwise
                        // the empty education tab stays visible.
                        if (SearchResultEducationInfos.Count == 0)
                        {
                            await SearchCommunityInfosAsync();
                            OnScrollToFirstItemPosition?.Invoke(false);

                            if (SearchResultCommunityInfos.Count != 0)
                            {
                                IsDisplayCommunities = true;
                                IsDisplayEducations = false;
                            }
                        }

                        // Results mode and its header are set whether or not anything was found.
                        IsSearchResultMode = true;
                        HeaderTitle = headerSearchResult;

                        IsBusy = false;

                        // INFOLIST 画面表示 -- INFOLIST_検索結果				
                        await MeasureUtils.MeasureSearchWithChild("event_infolist_search_result", new MeasureContentModel
                        {
                            SearchKeyword = SearchKeyWord,
                            SearchToplist = string.Join(",", SearchResultEducationInfos?.Take(10).Select(x => x.ContentSerial)),
                            SearchCount = SearchResultEducationInfos?.Count.ToString()
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Same flow as the typed search but without the word-count check or any history change.
        /// The entry is copied into SearchKeyWord so the box and a later community search use it.
        /// </summary>
        private async Task SearchEducationInfosFromHistoryAsync(string keyWord)
        {
            try
            {
                IsBusy = true;
                IsInputError = false;

                SearchKeyWord = keyWord;
                SearchResultEducationInfos = new ObservableCollection<EducationInfoModel>();
                SearchResultCommunityInfos = new ObservableCollection<CommunityInfoModel>();

                IsDisplayCommunities = false;
                IsDisplayEducations = true;

                // A null entry is passed on as an empty string, which splits into no keywords.
                await GetEducationList(keyWord ?? string.Empty);

                OnScrollToFirstItemPosition?.Invoke(true);

                if (SearchResultEducationInfos.Count == 0)
                {
                    // Uses the history path for the community search as well, so the word-count
                    // check is skipped here too.
                    await SearchCommunityInfosFromHistoryAsync(SearchKeyWord);
                    OnScrollToFirstItemPosition?.Invoke(false);

                    if (SearchResultCommunityInfos.Count != 0)
                    {
                        IsDisplayCommunities = true;
                        IsDisplayEducations = false;
                    }
                }

                IsSearchResultMode = true;
                HeaderTitle = headerSearchResult;

                IsBusy = false;

                // INFOLIST 画面表示 -- INFOLIST_検索結果履歴
                await MeasureUtils.MeasureSearchWithChild("event_infolist_search_history_result", new MeasureContentModel
                {
                    SearchKeyword = keyWord,
                    SearchToplist = string.Join(",", SearchResultEducationInfos?.Take(10).Select(x => x.ContentSerial)),
                    SearchCount = SearchResultEducationInfos?.Count.ToString()
                });
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Fetches one page of education results and either starts or extends the list. ScrollCount
        /// is derived from the number of items already loaded: 0 items give 0, 30 give
        /// ((30-30+1)/70)+1 = 1, and 100 give (71/70)+1 = 2.
        /// </summary>
        private async Task GetEducationList(string keyWord)
        {
            int scrollCount = 0;
            if (SearchResultEducationInfos != null && SearchResultEducationInfos.Count > 0)
            {
                var count = SearchResultEducationInfos.Count;
                scrollCount = ((count - initializeEducationInfoNum + 1) / addEducationInfoNum) + 1;
            }

            EducationInfoSearchResponseDataModel response;
            // Without authentication, the prefecture code and child come from local settings.
            // Otherwise they come from the family key info, and the session id is sent with the
            // request.
            if (AppCacheService.IsNoAuth)
            {
                var children = AccountUtil.GetNoAuthChildren();
                var noAuthChildIndex = SettingsService.DisplayChildren;
                // Clamps the displayed-child setting to the last child. For example, a setting of
                // 2 with two children picks index 1.
                if (noAuthChildIndex >= children.Count)
                {
                    noAuthChildIndex = children.Count - 1;
                }

                var noAuthChild = children[noAuthChildIndex];
                var requestModel = new EducationInfoSearchRequestModel
                {
                    PrefCode = SettingsService.NoAuthPrefCode,
                    SchoolYearCode = SelectedData.Id,
                    StyleCode = noAuthChild.StyleCode,
                    FormerMemberFlag = noAuthChild.FormerMemberFlag,
                    ScrollCount = scrollCount.ToString(),
                    Keywords = SplitSearchKeyWord(keyWord)
                };
                response = await educationService.SearchEducationInfoNoAuthAsync(requestModel);
            }
            else
            {
                var familyKeyInfo = await familyKeyService.PopFamilyKeyInfoAsync();
                var children = familyKeyInfo.Children;
                var childIndex = SettingsService.DisplayChildren;
                if (childIndex >= children.Count)
                {
                    childIndex = children.Count - 1;
                }

                var child = children[childIndex];
                var requestModel = new EducationInfoSearchRequestModel
                {
                    PrefCode = familyKeyInfo.PrefCode,
                    SchoolYearCode = SelectedData.Id,
                    StyleCode = child.StyleCode,
                    FormerMemberFlag = child.FormerMemberFlag,
                    ScrollCount = scrollCount.ToString(),
                    Keywords = SplitSearchKeyWord(keyWord)
                };
                response = await educationService.SearchEducationInfoAsync(requestModel, Session.Id);
            }

            // A null or empty collection means a first page: a new collection and a new adapter
            // are built from the response. Otherwise the new items are appended to both the
            // collection and the existing adapter, and the view is asked to reload.
            var educations = SearchResultEducationInfos;
            if (educations == null || educations?.Count == 0)
            {
                educations = new ObservableCollection<EducationInfoModel>(response.Educations);
                SetItemsForSearchEducationAdapter(response.Educations.ToList<VirtualListCellData>());
            }
            else if (response.Educations != null)
            {
                foreach (var education in response.Educations)
                {
                    educations.Add(education);
                }

                foreach (var education in response.Educations.ToList<VirtualListCellData>())
                {
                    education.ViewModelRespoder = this;
                    SearchResultEducationInfoAdapter.Items.Add(education);
                }

                OnReloadEducationListView?.Invoke();
            }

            SearchResultEducationInfos = educations;
            // Anything other than "1" keeps education paging open.
            isAllReturnRecord = response.AllRecordReturnFlag == trueIsAllRecordReturn;
            // Remembered so LoadNextEducationInfoAsync requests later pages with the same keyword.
            resultKeyWord = keyWord;

            // For about 500 ms after this fetch, LoadNextEducationInfoAsync ignores calls. The
            // reset runs on a background task that is not awaited.
            isJustGotEducationInfo = true;
            Task.Run(async () =>
            {
                await Task.Delay(500);
                isJustGotEducationInfo = false;
            });
        }

        /// <summary>
        /// Gives each item a reference back to this view model, then wraps the list in a new
        /// adapter that replaces the previous one.
        /// </summary>
        public void SetItemsForSearchEducationAdapter(List<VirtualListCellData> items)
        {
            foreach (var item in items)
            {
                item.ViewModelRespoder = this;
            }

            SearchResultEducationInfoAdapter = new VirtualListViewAdapter<VirtualListCellData>(items);
        }

        /// <summary>
        /// Community counterpart of SetItemsForSearchEducationAdapter.
        /// </summary>
        public void SetItemsForSearchCommunityAdapter(List<VirtualListCellData> items)
        {
            foreach (var item in items)
            {
                item.ViewModelRespoder = this;
            }

            SearchResultCommunityInfoAdapter = new VirtualListViewAdapter<VirtualListCellData>(items);
        }

        /// <summary>
        /// Community counterpart of the typed search, used as the fallback and by TabSwichAsync. It
        /// repeats the word-count check and resets only the community collection, so
        /// GetCommunityList starts at page 0.
        /// </summary>
        private async Task SearchCommunityInfosAsync()
        {
            try
            {
                IsInputError = false;
                if (!string.IsNullOrEmpty(SearchKeyWord))
                {
                    var keywordCount = SplitSearchKeyWord(SearchKeyWord).Count;
                    if (keywordCount != 0)
                    {
                        if (keywordCount > maxSearchKeywordCount)
                        {
                            IsInputError = true;
                            return;
                        }

                        IsBusy = true;

                        SearchResultCommunityInfos = new ObservableCollection<CommunityInfoModel>();

                        await GetCommunityList(SearchKeyWord);

                        IsBusy = false;
                        // Measurement receives the session id only when authenticated, and an
                        // empty string otherwise.
                        var id = AppCacheService.IsNoAuth ? string.Empty : Session.Id;

                        // COMMUNITY 画面表示 -- BBS_検索結果						
                        await MeasureUtils.MeasureSearchCommunityWithChild("event_bbs_search_result", new MeasureContentModel
                        {
                            SearchKeyword = SearchKeyWord,
                            SearchToplist = string.Join(",", SearchResultCommunityInfos?.Take(12).Select(x => x.QuestionId)),
                            SearchCount = SearchResultCommunityInfos?.Count.ToString()
                        }, id);
                    }
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// History-based community search: no word-count check, and SearchKeyWord is overwritten
        /// with the given entry.
        /// </summary>
        private async Task SearchCommunityInfosFromHistoryAsync(string keyWord)
        {
            try
            {
                IsBusy = true;
                IsInputError = false;

                SearchKeyWord = keyWord;
                SearchResultCommunityInfos = new ObservableCollection<CommunityInfoModel>();

                await GetCommunityList(keyWord ?? string.Empty);

                IsBusy = false;
                var id = AppCacheService.IsNoAuth ? string.Empty : Session.Id;

                // COMMUNITY 画面表示 -- BBS_検索結果履歴						
                await MeasureUtils.MeasureSearchCommunityWithChild("event_bbs_search_history_result", new MeasureContentModel
                {
                    SearchKeyword = keyWord,
                    SearchToplist = string.Join(",", SearchResultCommunityInfos?.Take(12).Select(x => x.QuestionId)),
                    SearchCount = SearchResultCommunityInfos?.Count.ToString()
                }, id);
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Fetches one page of community questions. ScrollCount follows the education formula with
        /// 12 and 50: 12 loaded items give 1, and 62 give ((62-12+1)/50)+1 = 2.
        /// </summary>
        private async Task GetCommunityList(string keyWord)
        {
            int scrollCount = 0;
            if (SearchResultCommunityInfos != null && SearchResultCommunityInfos.Count > 0)
            {
                var count = SearchResultCommunityInfos.Count;
                scrollCount = ((count - initializeCommunityInfoNum + 1) / addCommunityInfoNum) + 1;
            }
            else
            {
                // A first page starts without a cursor, so results from an earlier search do not
                // shift this one.
                LastRowQuestionSeqNo = null;
                LastRowReplyCount = null;
            }

            // Single-entry grade filter built from the selected school year. The request below
            // uses it only when that id is non-empty.
            var grades = new List<string>
            {
                SelectedData.Id
            };

            // Always goes through the no-auth community service. Keywords are split into plain
            // strings, unlike the keyword objects sent for education.
            var requestModel = new CommunityListRequestModel
            {
                KeywordList = SplitCommunitySearchKeyWord(keyWord),
                PreList = nullList,
                GradeList = string.IsNullOrEmpty(SelectedData.Id) ? nullList : grades,
                Sort = searchCommunityInfoSortParameter,
                Category = searchCommunityInfoCategoryParameter,
                ScrollCount = scrollCount.ToString(),
                LastRowReplyCount = LastRowReplyCount,
                LastRowQuestionSeqNo = LastRowQuestionSeqNo
            };
            var response = await communityService.GetCommunityListNoAuthAsync(requestModel);
            var communityInfos = SearchResultCommunityInfos;
            // Same first-page or append split as GetEducationList: a new adapter for a first page,
            // otherwise appended items followed by a reload call.
            if (communityInfos == null || communityInfos?.Count == 0)
            {
                communityInfos = new ObservableCollection<CommunityInfoModel>(response.ResponseData.QuestionList);
                SetItemsForSearchCommunityAdapter(response.ResponseData.QuestionList.ToList<VirtualListCellData>());
            }
            else if (response.ResponseData.QuestionList != null)
            {
                foreach (var item in response.ResponseData.QuestionList)
                {
                    communityInfos.Add(item);
                }

                foreach (var item in response.ResponseData.QuestionList.ToList<VirtualListCellData>())
                {
                    item.ViewModelRespoder = this;
                    SearchResultCommunityInfoAdapter.Items.Add(item);
                }

                OnReloadCommunityListView?.Invoke();
            }

            SearchResultCommunityInfos = communityInfos;

            // SearchHitCount is set only from the first page. Paging ends once the loaded count
            // reaches it; for example, 12 loaded of 12 hits stops further requests.
            if (SearchResultCommunityInfos.Count > 0)
            {
                if (scrollCount == 0)
                {
                    SearchHitCount = response.ResponseData.Count;
                }

                isAllReturnRecordCommunity = SearchResultCommunityInfos.Count >= SearchHitCount;
                // The last row's sequence number and reply count become the cursor sent with the
                // next page.
                LastRowQuestionSeqNo = SearchResultCommunityInfos[SearchResultCommunityInfos.Count - 1].QuestionSeqNo.ToString();
                LastRowReplyCount = SearchResultCommunityInfos[SearchResultCommunityInfos.Count - 1].ReplyCount.ToString();
            }

            // Remembered for LoadNextCommunityInfoAsync, followed by the same 500 ms ignore window
            // as the education fetch.
            resultKeyWord = keyWord;
            isJustGotCommunityInfo = true;
            Task.Run(async () =>
            {
                await Task.Delay(500);

                isJustGotCommunityInfo = false;
            });
        }


        /// <summary>
        /// Removes the first matching entry in place, saves a copy and reassigns the collection so
        /// IsSearchHistory is re-evaluated. A keyword not in the list leaves it unchanged, but the
        /// list is still saved.
        /// </summary>
        private void DeleteSearchHistoriesItem(string keyWord)
        {
            var searchHistories = SearchHistories;
            searchHistories.Remove(keyWord);
            educationService.SaveSearchEducationHistories(new List<string>(searchHistories));
            SearchHistories = searchHistories;
        }

        /// <summary>
        /// Called by the view with the index of a visible item. It loads the next page once the
        /// index is within 20 of the end, fewer than 100 items are loaded, and the server has not
        /// flagged the last page. With 30 items, index 10 or more triggers a load; with 100 items
        /// nothing more is fetched.
        /// </summary>
        public async Task LoadNextEducationInfoAsync(int index)
        {
            try
            {
                if (isJustGotEducationInfo || IsBusy)
                {
                    return;
                }

                // A repeated index returns early. The index is stored only after the busy and
                // recent-fetch checks pass.
                if (index == educationPreIndex)
                {
                    return;
                }

                educationPreIndex = index;
                var maxCount = SearchResultEducationInfos.Count;
                if (index >= maxCount - 20 && maxCount < maxEducationInfo && !isAllReturnRecord)
                {
                    IsBusy = true;

                    await GetEducationList(resultKeyWord);

                    IsBusy = false;
                }
            }
            catch
            {
                // Errors are swallowed apart from clearing IsBusy, so a failed page keeps the
                // results already loaded.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Community version of the load-more check: within 5 of the end and fewer than 112 items
        /// loaded. With 12 items, index 7 or more triggers a load.
        /// </summary>
        public async Task LoadNextCommunityInfoAsync(int index)
        {
            try
            {
                if (isJustGotCommunityInfo || IsBusy)
                {
                    return;
                }

                if (index == communityPreIndex)
                {
                    return;
                }

                communityPreIndex = index;
                var maxCount = SearchResultCommunityInfos.Count;
                if (index >= maxCount - 5 && maxCount < maxCommunityInfo && !isAllReturnRecordCommunity)
                {
                    IsBusy = true;

                    await GetCommunityList(resultKeyWord);

                    IsBusy = false;
                }
            }
            catch
            {
                IsBusy = false;
            }
        }

        private List<Keywords> SplitSearchKeyWord(string searchKeyWord)
        {
            if (string.IsNullOrEmpty(searchKeyWord))
            {
                return new List<Keywords>();
            }

            searchKeyWord = searchKeyWord.Trim();
            searchKeyWord = searchKeyWord.Replace(fullSpace, halfSpace);

            var keywordsArray = searchKeyWord.Split(' ');
            var keywords = new List<Keywords>();
            foreach (var item in keywordsArray)
            {
                if (item != string.Empty)
                {
                    var keyword = new Keywords();
                    keyword.Keyword = item;
                    keywords.Add(keyword);
                }
            }

            return keywords;
        }

        /// <summary>
        /// Same splitting as SplitSearchKeyWord, but returns plain strings for the community
        /// request.
        /// </summary>
        private List<string> SplitCommunitySearchKeyWord(string searchKeyWord)
        {
            if (string.IsNullOrEmpty(searchKeyWord))
            {
                return new List<string>();
            }

            searchKeyWord = searchKeyWord.Trim();
            searchKeyWord = searchKeyWord.Replace(fullSpace, halfSpace);

            var keywordsArray = searchKeyWord.Split(' ');
            var keywords = new List<string>();
            foreach (var item in keywordsArray)
            {
                if (item != string.Empty)
                {
                    keywords.Add(item);
                }
            }

            return keywords;
        }

        /// <summary>
        /// Adds every SchoolYearType except NotSelect, then appends ALL at the end.
        /// </summary>
        private void CreateSchoolYearList()
        {
            foreach (var schoolYearType in SchoolYearType.GetValues())
            {
                if (schoolYearType != SchoolYearType.NotSelect)
                {
                    SchoolYearList.Add(new PickerData(schoolYearType));
                }
            }

            SchoolYearList.Add(new PickerData(SchoolYearType.ALL));
        }

        /// <summary>
        /// Opens one education item. It first records the item's rank and builds the target URL. It
        /// may hand off to member confirmation or the community screen. Otherwise it opens a
        /// browser or web view and may raise the child password popup from the returned code.
        /// </summary>
        private async Task GetEducationInfoDetailAsync(EducationInfoModel education)
        {
            try
            {
                // An item without a URL shows an alert and opens nothing.
                if (string.IsNullOrEmpty(education.ContentUrl))
                {
                    await AppEssentialService.DisplayAlert("エラー", "ページが見つかりません", "OK");
                    return;
                }

                // Finds the 1-based rank of the item among the current results by ContentSerial.
                // When no item matches the result is null, so SelectRank is sent as null.
                var index = SearchResultEducationInfos.Select((v, i) => new { Value = v, Index = i + 1 })
                                                      .FirstOrDefault(x => x.Value.ContentSerial == education.ContentSerial);

                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                // Appends the parent serial and an app marker to the content URL as query
                // parameters.
                var contentUrl = UriHelper.CombineQuery(education.ContentUrl, "s_app_id=" + familyKeyInfo.ParentSerial + "&transit=app");

                // When the item requires member login and none has completed since the tap, the
                // open goes to a confirmation flow instead. That flow receives an action that
                // re-enters this method.
                if (education.MemberCoordinationFlag == Const.DISPLAY_MEMBER_CHILD_LOGIN_DIALOG &&
                    !AppCacheService.IsFinishedMemberLogin)
                {
                    var action = new Action(async () => await GetEducationInfoDetailAsync(education));
                    if (AppCacheService.IsNoAuth)
                    {
                        await CommonUtil.EducationConfirmAccountAndMemberAsync(education, action);
                        return;
                    }
                    else
                    {
                        var familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
                        var settings = ViewModelLocator.Resolve<ISettingsService>();

                        var account = await familyKeyService.PopFamilyKeyInfoAsync();
                        // Clamps the displayed child index with Math.Min. Only a child whose
                        // registration status is not member is sent to the member confirmation; a
                        // member child continues below.
                        if (account.Children[Math.Min(settings.DisplayChildren, account.Children.Count - 1)].RegistrationStatus != Const.REGISTER_STATUS_MEMBER)
                        {
                            await CommonUtil.EducationConfirmMemberAsync(education, action);
                            return;
                        }
                    }
                }

                // If the URL belongs to the community, navigation has already happened there. The
                // method records the measurement and stops without opening a web view.
                var isNavigationCommunity = await NavigationService.NavigateToCommunityIfNeeded(contentUrl);
                if (isNavigationCommunity)
                {
                    await MeasureUtils.MeasureSearchWebWithChild(detailEventName, new MeasureContentModel
                    {
                        SearchKeyword = SearchKeyWord,
                        SearchToplist = string.Join(",", SearchResultEducationInfos?.Take(10).Select(x => x.ContentSerial)),
                        SearchCount = SearchResultEducationInfos?.Count.ToString(),
                        SelectRank = index?.Index.ToString(),
                        ContentId = education.ContentSerial,
                        ContentTitle = education.Title,
                        ContentCategory = Const.CATEGORY_LABEL_FOR_TEALIUM_ON_ECUCATION,
                        ContentURL = education.ContentUrl,
                        ContentTags = education.ApproachTagMeasurementList
                    });

                    return;
                }

                // Resets the popup state before each open, so a stale pending item is not kept.
                IsPasswordRequired = false;
                childEducationModel = null;

                var currentUser = familyKeyInfo.Children[Math.Min(SettingsService.DisplayChildren, familyKeyInfo.Children.Count - 1)];
                // The favorite callback updates the item and broadcasts the new state through the
                // weak-reference messenger, keyed by content serial, for any registered recipient.
                var requestModel = new WebViewRequestModel()
                {
                    ContentUrl = contentUrl,
                    ContentSerial = education.ContentSerial,
                    ContentTitle = education.Title,
                    ContentCategory = Const.CATEGORY_LABEL_FOR_TEALIUM_ON_ECUCATION,
                    // For Measurement
                    EducationInfoContentSerial = education.ContentSerial,
                    UseArticleFavorite = !String.IsNullOrEmpty(education.ContentSerial),
                    IsFavoriteArticle = education.IsFavorite,
                    FavoriteChangeAction = (isFavorite) =>
                    {
                        education.IsFavorite = isFavorite;
                        WeakReferenceMessenger.Default.Send(new UpdateContentFavoriteStateMessage((education.ContentSerial, isFavorite)));
                    }
                };

                // Items whose comment flag passes CommentUtil open in the comment-enabled view,
                // sorted by like count; other items use the plain open.
                if (CommentUtil.IsCommentDisplay(education.IsCommentDisplay))
                {
                    requestModel.CommentRequestModel = new CommentWebViewRequestModel
                    {
                        DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                        SortStatus = CommentSortStatusEnum.LikeCount
                    };
                    openBrowserOrWebViewReturnCode = await AppEssentialService.OpenBrowserOrCommentWebViewAsync(
                        requestModel,
                        currentUser.CustomerNumber,
                        currentUser.RegistrationStatus,
                        NavigationService
                    );
                }
                else
                {
                    openBrowserOrWebViewReturnCode = await AppEssentialService.OpenBrowserOrWebViewAsync(
                        requestModel,
                        currentUser.CustomerNumber,
                        currentUser.RegistrationStatus,
                        NavigationService
                    );
                }

                var code = openBrowserOrWebViewReturnCode;
                // Codes "3" and "6" raise the child password popup, but only while connected.
                // ClosePasswordPopup later branches on the same code.
                if (code == "3" || code == "6")
                {
                    if (IsConnected)
                    {
                        ShowPasswordPopup(education, currentUser);
                    }
                }

                // On Android, the next InitializeAsync is skipped, so returning from the opened
                // page keeps the current results and picker.
                if (DeviceUtils.IsAndroid())
                {
                    isIgnoreInitializeAsync = true;
                }

                await MeasureUtils.MeasureSearchWebWithChild(detailEventName, new MeasureContentModel
                {
                    SearchKeyword = SearchKeyWord,
                    SearchToplist = string.Join(",", SearchResultEducationInfos?.Take(10).Select(x => x.ContentSerial)),
                    SearchCount = SearchResultEducationInfos?.Count.ToString(),
                    SelectRank = index?.Index.ToString(),
                    ContentId = education.ContentSerial,
                    ContentTitle = education.Title,
                    ContentCategory = Const.CATEGORY_LABEL_FOR_TEALIUM_ON_ECUCATION,
                    ContentURL = education.ContentUrl,
                    ContentTags = education.ApproachTagMeasurementList
                });
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Navigates to the question detail and then records the measurement. A question without an
        /// id does nothing.
        /// </summary>
        private async Task openCommunityInfo(CommunityInfoModel model)
        {
            try
            {
                if (!string.IsNullOrEmpty(model.QuestionId))
                {
                    await NavigationService.NavigateToCommunity(CommunityPageEnum.QuestionDetail, "other", model.QuestionId, false, false, false);

                    var url = CommunityUtil.GetCommunityUrl(CommunityPageEnum.QuestionDetail, model.QuestionId, false);
                    var index = SearchResultCommunityInfos.Select((v, i) => new { Value = v, Index = i + 1 })
                                                     .FirstOrDefault(x => x.Value.QuestionId == model.QuestionId);
                    var id = AppCacheService.IsNoAuth ? string.Empty : Session.Id;
                    // SearchCount reports at most 12 (initializeCommunityInfoNum), the title is
                    // cut to 40 characters, and the label is sent without its first character.
                    await MeasureUtils.MeasureOpenCommunityWithChild("event_bbs_search_detail", new MeasureContentModel
                    {
                        SearchKeyword = SearchKeyWord,
                        SearchToplist = string.Join(",", SearchResultCommunityInfos?.Take(12).Select(x => x.QuestionId)),
                        SearchCount = SearchResultCommunityInfos?.Count > 12 ? initializeCommunityInfoNum.ToString() : SearchResultCommunityInfos?.Count.ToString(),
                        SelectRank = index?.Index.ToString(),
                        ContentId = model.QuestionId,
                        ContentTitle = model.QuestionText.Length > 40 ? model.QuestionText.Substring(0, 40) : model.QuestionText,
                        ContentCategory = model.QuestionCtg,
                        ContentURL = url,
                        ContentAuther = model.ProfileName,
                        ContentDate = model.QuestionDate,
                        ContentLabel = model.Label.Substring(1),
                        ContentUID = model.GuardianSeqNo.ToString(),
                        ContentType = model.AccountCtg
                    }, id);
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Fills the popup fields from the displayed child and keeps the item, so a later login or
        /// close can open it again. The password box starts empty.
        /// </summary>
        private void ShowPasswordPopup(EducationInfoModel educationInfoModel, ChildKeyInfoModel currentUser)
        {
            CustomerNumber = currentUser.CustomerNumber;
            CurrentName = currentUser.NickName;
            IsPasswordRequired = true;
            Password.Value = string.Empty;
            childEducationModel = educationInfoModel;
        }

        /// <summary>
        /// Overall form validity; the password is the only field checked.
        /// </summary>
        private bool Validate()
        {
            return
                ValidatePassword();
        }

        /// <summary>
        /// A null or empty password fails before the rules attached to Password run.
        /// </summary>
        private bool ValidatePassword()
        {
            return !string.IsNullOrEmpty(password.Value) && password.Validate();
        }

        /// <summary>
        /// Logs in as the child with its customer number and the typed password, asking the auth
        /// service to create a session. On success the session is stored, the popup closes and the
        /// pending item is opened again. On a non-OK result an error dialog is shown and the
        /// password is cleared.
        /// </summary>
        private async Task RegisterChildPassword()
        {
            IsBusy = true;
            // Validity is checked again here. When invalid, nothing is sent and only IsBusy
            // toggles.
            IsValid = ValidatePassword();

            if (IsValid)
            {
                try
                {
                    var requestParameter = new Dictionary<string, string>
                    {
                        ["user_name"] = CustomerNumber,
                        ["user_password"] = Password.Value,
                        ["app_id"] = App.AppConfigs.AppId,
                        ["service_code"] = string.Empty,
                        ["create_session"] = "ON"
                    };

                    var sessionResponse = await authService.Login(requestParameter);

                    if (sessionResponse.Result == AuthResultType.OK.Value)
                    {
                        childAuthService.PushChildMemberSession(sessionResponse);

                        IsPasswordRequired = false;

                        // The pending item is passed in before GetEducationInfoDetailAsync resets
                        // childEducationModel to null on its normal path.
                        await GetEducationInfoDetailAsync(childEducationModel);
                    }
                    else
                    {
                        await CommonUtil.DisplayDialogLoginChildError(sessionResponse.ResultCode);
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
        /// Dismisses the popup and opens the pending item without the child login, choosing how
        /// from the code that raised the popup. The item's fields are copied first because
        /// childEducationModel is cleared before the switch.
        /// </summary>
        private async Task ClosePasswordPopup()
        {
            try
            {
                var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                IsPasswordRequired = false;
                var contentUrl = UriHelper.CombineQuery(childEducationModel.ContentUrl, "s_app_id=" + familyKeyInfo.ParentSerial + "&transit=app");

                var isCommentDisplay = CommentUtil.IsCommentDisplay(childEducationModel.IsCommentDisplay);
                var contentSerial = childEducationModel.ContentSerial;
                var contentTitle = childEducationModel.Title;

                childEducationModel = null;
                Password.Value = string.Empty;
                switch (openBrowserOrWebViewReturnCode)
                {
                    // Code "6" opens the URL in the system browser with its title shown.
                    case "6":
                        await AppEssentialService.OpenAsync(contentUrl, new BrowserLaunchOptions
                        {
                            LaunchMode = BrowserLaunchMode.External,
                            TitleMode = BrowserTitleMode.Show
                        });
                        break;
                    // Code "3" opens the in-app web view, with or without the comment section. Any
                    // other code only closes the popup.
                    case "3":
                        if (isCommentDisplay)
                        {
                            var requestModel = new WebViewRequestModel()
                            {
                                ContentUrl = contentUrl,
                                ContentSerial = contentSerial,
                                ContentTitle = contentTitle,
                                ContentCategory = Const.CATEGORY_LABEL_FOR_TEALIUM_ON_ECUCATION,
                                // For Measurement
                                EducationInfoContentSerial = contentSerial,
                                CommentRequestModel = new CommentWebViewRequestModel
                                {
                                    DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                                    SortStatus = CommentSortStatusEnum.LikeCount
                                }
                            };
                            await AppEssentialService.ShowCommentWebViewAsync(requestModel, NavigationService, false);
                        }
                        else
                        {
                            var requestModel = new WebViewRequestModel()
                            {
                                ContentUrl = contentUrl,
                                ContentSerial = contentSerial,
                                ContentTitle = contentTitle,
                                ContentCategory = Const.CATEGORY_LABEL_FOR_TEALIUM_ON_ECUCATION,
                            };
                            await AppEssentialService.ShowWebViewAsync(requestModel, NavigationService, false);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// The education tab only switches visibility. The community tab searches on first opening
        /// when its list is empty, using the typed or history path that produced the current
        /// education results, and scrolls it to the top.
        /// </summary>
        private async Task TabSwichAsync(string TabName)
        {
            if (TabName == educationTabName)
            {
                IsDisplayCommunities = false;
                IsDisplayEducations = true;
            }
            else
            {
                if (SearchResultCommunityInfos.Count == 0)
                {
                    if (IsSearchedEducationsByInputWord)
                    {
                        await SearchCommunityInfosAsync();
                    }
                    else
                    {
                        await SearchCommunityInfosFromHistoryAsync(SearchKeyWord);
                    }
                    OnScrollToFirstItemPosition?.Invoke(false);
                }

                IsDisplayCommunities = true;
                IsDisplayEducations = false;
            }
            
            // Recorded on every switch, including a switch to the tab already shown.
            MeasureUtils.MeasureSearchSwichTab("event_infolist_search_category", TabName);
        }
    }
}
