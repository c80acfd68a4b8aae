/*
 * Builds and coordinates the home screen's info area, which is a row of category tabs where each
 * tab is a BaseInfoAreaViewModel. InitializeAsync fetches fresh user info from the home service
 * and stops early when nothing relevant has changed. Otherwise it resets the tab scroll position
 * on the main thread, rebuilds the five tab view models in SetupCategoryData, selects the first
 * tab and sends a one-time identify call. Tab selection goes through the CurrentTabItem setter,
 * which marks IsSelected on every tab and then calls the OnSetSelection callback. On Android, each
 * tab reports IsIgnoreInitializeAsync back through Data_PropertyChanged, so the next refresh can
 * be skipped when the child serial is unchanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Models.CampaignEvent;
using ParentsApp.Models.Community;
using ParentsApp.Models.Family;
using ParentsApp.Models.Measure;
using ParentsApp.Models.Home;
using ParentsApp.Models.SetBanner;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.CampaignEvent;
using ParentsApp.Services.Comment;
using ParentsApp.Services.Community;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Education;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Home;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.ViewModels.Home.InfoArea.ListData;

namespace ParentsApp.ViewModels.Home.InfoArea
{
    public class HomeInfoAreaViewModel : ViewModelBase
    {
        private IAppCacheService appCacheService;
        private ISettingsService settingsService;
        private IFamilyKeyService familyKeyService;
        private IHomeService homeService;

        /// <summary>
        /// The selected tab. The CategoryDataList setter writes null here directly, so the
        /// CurrentTabItem setter's equality check never matches a tab from a replaced list.
        /// </summary>
        private BaseInfoAreaViewModel currentTabItem;
        private ObservableCollection<BaseInfoAreaViewModel> categoryDataList;

        private IEnumerable<ParentsApp.Models.SetBanner.SetBannerModel> _setBanners;
        /// <summary>
        /// The user info from the previous InitializeAsync run. Fresh info is compared against it
        /// to decide whether the tabs must be rebuilt, and SetupCategoryData copies its prefecture,
        /// interests, child and parent serial into every tab.
        /// </summary>
        private ParentsApp.Models.Home.UserInfo _userInfo;
        /// <summary>
        /// Set by Data_PropertyChanged when a tab raises IsIgnoreInitializeAsync as true. The next
        /// InitializeAsync reads it once and clears it, whichever path it takes.
        /// </summary>
        private bool isIgnoreInitializeAsync = false;

        /// <summary>
        /// Static, so the identify call goes out at most once per process across all instances. It
        /// is set only after Identify returns without throwing.
        /// </summary>
        private static bool alreadySentCalmerexIdentify = false;
        public static bool IsLoadingNext = false;

        /// <summary>
        /// On Android, isStopChangeTab blocks the CurrentTabItem setter for 200 ms after a tap.
        /// isTappedTab disables ChangeTab while a tap is being handled.
        /// </summary>
        private bool isStopChangeTab = false;
        private bool isTappedTab = false;


        public HomeInfoAreaViewModel(
            IAppCacheService appCacheService,
            ISettingsService settingsService,
            IFamilyKeyService familyKeyService,
            IHomeService homeService
        )
        {
            this.appCacheService = appCacheService;
            this.settingsService = settingsService;
            this.familyKeyService = familyKeyService;
            this.homeService = homeService;
        }

        public IHomeRefreshHelper HomeRefreshHelper { get; set; }
        public IHomeTabScrollHelper TabScrollHelper { get; set; }

        public ObservableCollection<BaseInfoAreaViewModel> CategoryDataList
        {
            get { return categoryDataList; }

            set
            {
                if (categoryDataList != value)
                {
                    // Writes the field rather than the property, so no measure event, SetSelection
                    // or CurrentTabItem notification fires. InitializeAsync assigns a new current
                    // tab right after the list is rebuilt.
                    currentTabItem = null;
                    categoryDataList = value;
                    RaisePropertyChanged(() => CategoryDataList);
                }
            }
        }

        public BaseInfoAreaViewModel CurrentTabItem
        {
            get { return currentTabItem; }

            set
            {
                if (currentTabItem == value)
                    return;

                // During the 200 ms Android window that ChangeTab opens, any further assignment is
                // dropped, including one pushed back through a binding.
                if(DeviceUtils.IsAndroid() && isStopChangeTab)
                {
                    return;
                }

                // Records a tab-tap measurement only when switching between two real tabs. The
                // first selection from null, and clearing to null, are not measured.
                if (currentTabItem != null && value != null)
                {
                    MeasureUtils.MeasureInfoTapTab(new MeasureContentModel
                    {
                        ContentCategory = value.CategoryName
                    });
                }

                // The field must be updated before SetSelection, because SetSelection reads
                // CurrentTabItem to decide which tab to flag.
                currentTabItem = value;
                SetSelection();

                RaisePropertyChanged(() => CurrentTabItem);
            }
        }

        public Action OnSetSelection { get; set; }

        public Func<Task> OnOpenEducationDetail { get; set; }

        /// <summary>
        /// Expression-bodied, so each read of ChangeTab creates a new Command. CanExecute refuses
        /// the tab that is already current and any tap while one is still being handled.
        /// </summary>
        public ICommand ChangeTab =>
            new Command<BaseInfoAreaViewModel>(async (item) =>
            {
                isTappedTab = true;
                CurrentTabItem = item;
                if (DeviceUtils.IsAndroid())
                {
                    isStopChangeTab = true;
                    await Task.Delay(200);
                    isStopChangeTab = false;
                }
                isTappedTab = false;
            }, item => CurrentTabItem != item && !isTappedTab);

        /// <summary>
        /// Re-entry point for refreshing the info area. The early returns below leave the existing
        /// tabs, their loaded content and the current selection untouched.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            // 最新のユーザー情報の取得
            var userInfo = await homeService.GetUserInfo();

            // ユーザー情報に変更がないか
            // Pickupが壊れていないか
            if (DeviceUtils.IsAndroid())
            {
                // On Android, a rebuild is skipped only when the user info is equal and the
                // carousel reports itself intact. On iOS, equal user info alone is enough to skip.
                // Other platforms always rebuild.
                if (userInfo.Equals(_userInfo) && !HomeRefreshHelper.IsCarouselViewBroken())
                {
                    return;
                }
            }
            else if (DeviceUtils.IsIOS())
            {
                if (userInfo.Equals(_userInfo))
                {
                    return; 
                }
            }

            // Must be computed before _userInfo is overwritten, since it compares the new info
            // with the previous one.
            var equalChildSerial = userInfo.EqualChildSerial(_userInfo);

            _userInfo = userInfo;

            // 自分のViewModelでchildがかわるのでこのフラグにチャックが入っている
            if (equalChildSerial && isIgnoreInitializeAsync)
            {
                // Skips the rebuild only when a tab flagged the change itself and the child serial
                // really is the same. If the serial differs, the flag is cleared and the rebuild
                // proceeds.
                isIgnoreInitializeAsync = false;
                return;
            }

            isIgnoreInitializeAsync = false;

            if (TabScrollHelper != null)
            {
                // Posted to the main thread and not awaited, so resetting the tab scroll can run
                // alongside SetupCategoryData.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await TabScrollHelper.MoveTabToDefault();
                    TabScrollHelper?.RefreshView();
                });
            }
            // カテゴリタブとコンテンツの作成
            await SetupCategoryData();

            // The rebuilt list has already nulled currentTabItem, so this selects the first tab
            // through the setter without a measure event. An empty list gives null.
            CurrentTabItem = CategoryDataList.FirstOrDefault();
            SendCalmerexIdentify(userInfo.ParentSerial);
        }

        public void SetBanners(IEnumerable<SetBannerModel> setBanners)
        {
            _setBanners = setBanners;
        }
        /// <summary>
        /// カテゴリタブの選択状態を更新
        /// </summary>
        private void SetSelection()
        {
            if (CategoryDataList != null)
            {
                CategoryDataList.ForEach(vm => vm.IsSelected = false);
            }
            if (CurrentTabItem != null)
            {
                CurrentTabItem.IsSelected = true;
            }
            OnSetSelection?.Invoke();
        }

        /// <summary>
        /// カテゴリタブとコンテンツの作成
        /// </summary>
        private async Task SetupCategoryData()
        {
			// Makes the method yield once before it resolves services and builds the tabs.
			await Task.Delay(1);

			var educationService = ViewModelLocator.Resolve<IEducationService>();
            var commentService = ViewModelLocator.Resolve<ICommentService>();
            var campaignService = ViewModelLocator.Resolve<ICampaignEventService>();
            var communityService = ViewModelLocator.Resolve<ICommunityService>();

            // Receives whatever SetBanners stored, so SetBanners has to be called before
            // InitializeAsync for the banners to reach the pickup tab.
            var pickupViewModel = new InfoAreaPickupViewModel(_setBanners, appCacheService, settingsService, educationService);

            if (DeviceUtils.IsIOS())
            {
                // iOSの場合はPickupに変更フラグをいれておく
                pickupViewModel.IsChildChanged = true;
            }

            var educationViewModel = new InfoAreaEducationViewModel(appCacheService, settingsService, educationService, TabScrollHelper);
            educationViewModel.OnOpenEducationDetail = OnOpenEducationDetail;

            // The list order is the tab order, and it also defines which tabs are neighbours.
            var viewModelList = new List<BaseInfoAreaViewModel>
            {
                pickupViewModel,
                educationViewModel,

                new InfoAreaCommunityViewModel(appCacheService, settingsService, communityService),
                new InfoAreaCampaignViewModel(appCacheService, settingsService, campaignService),
                new InfoAreaZalritozemiViewModel(appCacheService, settingsService, educationService),
            };

            // Copies the user fields into each tab and links it to its adjacent tabs. For example,
            // index 1 (education) gets pickup and then community, while the first and last tabs
            // each get a single neighbour.
            for (var i = 0; i < viewModelList.Count; i++)
            {
                var vm = viewModelList[i];
                vm.PrefCode = _userInfo.PrefCode;
                vm.Interests = _userInfo.Interests;
                vm.Child = _userInfo.Child;
                vm.ParentSerial = _userInfo.ParentSerial;
                if (DeviceUtils.IsAndroid())
                {
                    vm.PropertyChanged += new PropertyChangedEventHandler(Data_PropertyChanged);
                }
                if (i != 0)
                {
                    var beforeVm = viewModelList[i - 1];
                    vm.AddNeighborBaseInfoArea(beforeVm);
                }
                if (i != viewModelList.Count - 1)
                {
                    var afterVm = viewModelList[i + 1];
                    vm.AddNeighborBaseInfoArea(afterVm);
                }
            }

            // Going through the property setter clears currentTabItem and raises the change for
            // the view.
            CategoryDataList = viewModelList.ToObservableCollection();
        }
        private void Data_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsIgnoreInitializeAsync")
            {
                var vm = sender as BaseInfoAreaViewModel;
                if (vm != null && vm.IsIgnoreInitializeAsync)
                {
                    isIgnoreInitializeAsync = true;
                }
            }
        }

        /// <summary>
        /// Picks the child selected in settings, clamping an out-of-range index to the last child.
        /// For example, DisplayChildren 3 with two children gives index 1. With no children the
        /// index becomes -1 and indexing throws.
        /// </summary>
        private async Task<ChildKeyInfoModel> GetCurrentChild()
        {
            IList<ChildKeyInfoModel> children;
            // ログインしていない
            if (AppCacheService.IsNoAuth)
            {
                children = AccountUtil.GetNoAuthChildren();
            }
            // ログインしている
            else
            {
                var info = await familyKeyService.PopFamilyKeyInfoAsync();
                children = info.Children;
            }
            var childIndex = this.SettingsService.DisplayChildren;
            if (childIndex >= children.Count)
            {
                childIndex = children.Count - 1;

            }
            return children[childIndex];
        }

        /// <summary>
        /// Sends the identify call only when it has not been sent yet and a parent serial exists.
        /// Any exception from resolving the service or from Identify is sent to Crashlytics and
        /// leaves the flag false, so a later InitializeAsync tries again.
        /// </summary>
        private void SendCalmerexIdentify(string parentSerial)
        {
            try
            {
                if (!alreadySentCalmerexIdentify && parentSerial != null)
                {
                    var calmerexService = DependencyService.Get<ICalmerexService>();
                    calmerexService.Identify(new Dictionary<string, object> { { "user_id", parentSerial ?? "" } });
                    alreadySentCalmerexIdentify = true;
                }
            }
            catch (Exception e)
            {
                var crashlyticsService = DependencyService.Get<ICrashlyticsService>();
                crashlyticsService?.RecordException(e);
            }
        }
    }
}
