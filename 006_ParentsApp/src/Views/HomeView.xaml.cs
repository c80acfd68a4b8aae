/*
 * Runs the home screen's scrolling, its child-switch popup and its four-step tutorial. The
 * constructor takes the HomeViewModel from the page's BindingContext and hands it the area view
 * models and several callbacks. It also registers the page as the view model's tab scroll helper,
 * so the view model can open popups and advance the tutorial through these methods. Scrolling is
 * split between an outer scroll view, which holds the upper area, and inner InfoAreaScrollView
 * lists. Inner scroll events push the outer view up to topYCoord, the upper area's height, and
 * outer scroll events are clamped between 0 and that height. The handlers share isAutoScrolling,
 * tabMenuChanged and the last recorded positions so that scrolls made by code do not set off the
 * handlers again.
 */
namespace ParentsApp.Views;

using System.Linq;
using System.Threading.Tasks;
using Mopups.Services;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.Views.Home;
using ParentsApp.Views.Home.ShortcutMenuArea;

public partial class HomeView : ContentPage, IHomeTabScrollHelper
{
    private const double POSITION_Y = 452.0;
    private const uint TIME = 150;
    /// <summary>
    /// Tolerance used by the nearest-to-top and nearest-to-default checks when the caller passes no
    /// offset.
    /// </summary>
    public static readonly double THRESHOLD_TAB_NEARY = 10;
    private const int LISTVIEW_DISPLAY_NUMBER_OF_CHILDREN = 5;
    private const int ADJUST_FRAME_HEIGHT = 26;
    private const int CHILD_LIST_ITEM_HEIGHT = 72;
    private const int ADJUST_VIEW_HEIGHT = 49;
    private const int ZERO = 0;
    private const int ADJUST_TUTORIAL_DISPLAY = 300;
    private const int TAP_ONE = 1;
    private const int TAP_TWO = 2;
    private const int TAP_THREE = 3;
    private const int TAP_FOUR = 4;
    private readonly IAppEssentialService appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
    private readonly ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();
    private HomeViewModel viewModel;
    /// <summary>
    /// Tab chosen in code. When it is null, GetSelectedTabItem falls back to the carousel's
    /// selected item.
    /// </summary>
    private BaseInfoAreaViewModel currentTabItem = null;
    private bool isAppeared = false;
    /// <summary>
    /// Set while a scroll made by code is running. The scroll handlers and the move methods return
    /// early while it is true, so a programmatic scroll cannot start another one.
    /// </summary>
    private bool isAutoScrolling;
    /// <summary>
    /// Starts true and is reset by RefreshView, so the first list scroll event after a tab change
    /// or a reset is ignored.
    /// </summary>
    private bool tabMenuChanged = true;
    /// <summary>
    /// Last ScrollY of the selected inner list. On iOS it gives the delta used to roll the list
    /// back while the outer view moves up.
    /// </summary>
    private double oldListPosY;
    private double oldHomeListPosY;
    private VisualElement oldListView = null;
    /// <summary>
    /// Outer scroll Y at which the tab area reaches the top. It is refreshed from
    /// HomeUpperArea.Height before every scroll decision.
    /// </summary>
    private double topYCoord = 0;
    private HomeTutorialView1 tutorialView1;
    private HomeTutorialView2 tutorialView2;
    private HomeTutorialView3 tutorialView3;
    private HomeTutorialView4 tutorialView4;

    public HomeView()
    {
        InitializeComponent();
        // The XAML must set a HomeViewModel as BindingContext. With any other type viewModel is
        // null, and the next line throws.
        this.viewModel = this.BindingContext as HomeViewModel;
        this.viewModel.TabScrollHelper = this;
        // Toggles the popup: it opens when the dim background is hidden and closes when it is
        // shown.
        this.viewModel.OpenSwitchChildAction = () => { this.ShowChildrenPopup(!this.backGroundView.IsVisible); };
        this.viewModel.CloseChildBottomModalAction = () => { this.ShowChildrenPopup(false); };
        this.viewModel.ShortcutMenuAreaViewModel = this.HomeShortcutMenuAreaView.BindingContext as ParentsApp.ViewModels.Home.ShortcutMenuArea.HomeShortcutMenuAreaViewModel;
        this.viewModel.NoticeAreaViewModel = this.HomeNoticeAreaView.BindingContext as ParentsApp.ViewModels.Home.NoticeArea.HomeNoticeAreaViewModel;
        this.viewModel.InfoAreaViewModel = this.HomeInfoAreaView.BindingContext as ParentsApp.ViewModels.Home.InfoArea.HomeInfoAreaViewModel;
        this.viewModel.BannerAreaViewModel = this.HomeBannerAreaView.BindingContext as ParentsApp.ViewModels.Home.BannerArea.HomeBannerAreaViewModel;
        this.viewModel.ScrollViewUpdateShortcutArea = this.ScrollViewUpdateShortcutArea;
        this.viewModel.ShowOverlayBackgroundViewAsync = this.ShowOverlayBackgroundViewAsync;
        this.viewModel.IsHomeEmailModalViewShown = this.IsHomeEmailModalViewShown;
        this.viewModel.OnInitTutorial = this.InitTutorialAsync;
        this.viewModel.OnShowTutorialViewAsync = this.ShowTutorialViewAsync;
    }

    public BaseInfoAreaViewModel CurrentTabItem
    {
        get => currentTabItem;
        set
        {
            // Assigning the same tab again does nothing, so the reset and the scroll below run
            // only on a real change.
            if (currentTabItem == value)
            {
                return;
            }

            currentTabItem = value;

            this.RefreshView();

            // The task is discarded, so the setter returns before the outer view reaches
            // topYCoord.
            _ = this.MoveTabToCoordY(this.topYCoord, isDelay: true);
        }
    }

    public VisualElement OldListView { get => oldListView; set => oldListView = value; }

    public bool IsAutoScrolling { get => isAutoScrolling; set => isAutoScrolling = value; }

    public Label ChildNameSelectLabel => this.ChildNameLabel;

    public double TopYCoord => topYCoord;

    public void RefreshView()
    {
        this.tabMenuChanged = true;
        this.oldListPosY = 0.0;
        this.oldListView = null;
    }

    public bool IsTabNearestToTop(double offset = double.NaN)
    {
        // Double.Equals treats NaN as equal to NaN, unlike ==, so the NaN default is what signals
        // "no offset given".
        if (offset.Equals(double.NaN))
        {
            offset = HomeView.THRESHOLD_TAB_NEARY;
        }

        // With topYCoord 300 and offset 10, this returns true for ScrollY from 290 through 310.
        var selfY = this.InputScrollView.ScrollY;
        var topY = this.topYCoord + offset;

        return (this.topYCoord - offset <= selfY) && (selfY <= topY);
    }

    public bool IsTabNearestToDefault(double offset = double.NaN)
    {
        if (offset.Equals(double.NaN))
        {
            offset = HomeView.THRESHOLD_TAB_NEARY;
        }

        var selfY = this.InputScrollView.ScrollY;
        var topY = 0 + offset;

        // With offset 10, this returns true for ScrollY from -10 through 10, which includes a
        // small overscroll bounce past the top.
        return (-1.0 * offset <= selfY) && (selfY <= topY);
    }

    public async Task MoveTabToCoordY(double my, bool isDelay = true, object sender = default)
    {
        // A second call made during a running auto scroll is dropped, not queued.
        if (this.isAutoScrolling)
        {
            return;
        }

        if (DeviceUtils.IsAndroid())
        {
            if (this.IsTabNearestToTop())
            {
                return;
            }
        }

        // A null view model counts as busy. The scroll also runs only while the page is appeared,
        // so calls made off-screen do nothing.
        if (!(this.viewModel?.IsBusy ?? true) && this.isAppeared)
        {
            try
            {
                // The flag is set before the application lock so that scroll events raised by the
                // move below are ignored.
                this.isAutoScrolling = true;
                ViewUtil.LockApplication();
                if (isDelay)
                {
                    await Task.Delay(150);
                }

                CustomScrollView csView = this.InputScrollView;
                if (DeviceUtils.IsIOS())
                {
                    // Both the outer view and the calling inner list are locked during the move,
                    // so the user's drag cannot fight the animation.
                    this.SetupParentScrollEnabled(false);
                    this.SetupChildScrollEnabled(false, sender);
                    // Compared as integers, so a fractional gap such as 299.6 against 300 may skip
                    // the scroll.
                    if (CommonUtil.ToInt(csView.ScrollY) != CommonUtil.ToInt(my))
                    {
                        await csView.ScrollToAsync(csView.ScrollX, my, animated: true);

                        // スクロール位置を戻せるように待つ
                        await Task.Delay(200);
                    }
                }
                else if (DeviceUtils.IsAndroid())
                {
                    this.SetupParentScrollEnabled(false);
                    this.SetupChildScrollEnabled(false, sender);
                    // Android uses the custom ScrollTo with ADJUST_TUTORIAL_DISPLAY as its third
                    // argument and then waits a fixed time, since no awaited animation is used.
                    csView.ScrollTo(csView.ScrollX, my, ADJUST_TUTORIAL_DISPLAY);

                    // スクロール位置を戻せるように待つ
                    await Task.Delay(350);
                }
            }
            finally
            {
                // The finally block restores the lock, the flag and scrolling on both views even
                // if the scroll throws.
                ViewUtil.UnlockApplication();
                this.isAutoScrolling = false;
                this.SetupParentScrollEnabled(true);
                this.SetupChildScrollEnabled(true, sender);
            }
        }
    }

    public async Task MoveTabToDefault()
    {
        if (DeviceUtils.IsAndroid())
        {
            // On Android, being within the threshold of 0 counts as already at the default
            // position.
            if (this.IsTabNearestToDefault())
            {
                return;
            }
        }

        CustomScrollView csView = this.InputScrollView;
        // An exact comparison, so any nonzero offset such as 0.4 triggers the jump without
        // animation.
        if (csView.ScrollY != ZERO)
        {
            await csView.ScrollToAsync(csView.ScrollX, ZERO, animated: false);
        }
    }

    public async Task MoveTabToDefaultWithAnimation()
    {
        // Shares the isAutoScrolling guard with MoveTabToCoordY, so the two moves never run at
        // once.
        if (this.isAutoScrolling)
        {
            return;
        }

        this.isAutoScrolling = true;
        try
        {
            CustomScrollView csView = this.InputScrollView;
            if (DeviceUtils.IsIOS())
            {
                if (CommonUtil.ToInt(csView.ScrollY) != ZERO)
                {
                    await csView.ScrollToAsync(csView.ScrollX, ZERO, animated: true);
                }
            }
            else if (DeviceUtils.IsAndroid())
            {
                if (csView.ScrollY != ZERO)
                {
                    csView.ScrollTo(csView.ScrollX, ZERO, ADJUST_TUTORIAL_DISPLAY);

                    // スクロール位置を戻せるように待つ
                    await Task.Delay(350);
                }
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            this.isAutoScrolling = false;
        }
    }

    public void EnableHomeState()
    {
        this.viewModel.IsHome = true;
    }

    public void DisposeBannerTimer()
    {
        this.HomeBannerAreaView.DisposeBannerTimer();
    }

    /// <summary>
    /// コンポーネントインスタンスの取得
    /// </summary>
    /// <param name="componentName">コンポーネント名</param>
    /// <returns> コンポーネントインスタンス </returns>
    public object GetChildComponent(string componentName)
    {
        // Looks the name up in this page's XAML name scope.
        return this.FindByName(componentName);
    }

    public void ScrollViewUpdateShortcutArea()
    {
        this.HomeShortcutMenuAreaView.ScrollViewUpdate();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        this.isAppeared = true;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        this.isAppeared = false;
    }

    /// <summary>
    /// SetScrollEnabled is compared with default before the call, so it is only invoked when
    /// something has been assigned to it.
    /// </summary>
    protected void SetupParentScrollEnabled(bool value)
    {
        if (DeviceUtils.IsAndroid() || DeviceUtils.IsIOS())
        {
            if (this.InputScrollView.SetScrollEnabled != default)
            {
                this.InputScrollView.SetScrollEnabled(value);
            }
        }
    }

    protected void SetupChildScrollEnabled(bool value, object sender)
    {
        if (DeviceUtils.IsAndroid() || DeviceUtils.IsIOS())
        {
            // Only an InfoAreaScrollView sender is toggled. Any other sender, or none, leaves the
            // inner lists alone.
            if (sender is InfoAreaScrollView)
            {
                InfoAreaScrollView childScrollView = sender as InfoAreaScrollView;
                if (childScrollView.SetScrollEnabled != default)
                {
                    childScrollView.SetScrollEnabled(value);
                }
            }
        }
    }

    public void SetUpperAreaHeight()
    {
        this.topYCoord = this.HomeUpperArea.Height;
    }

    public async Task MoveTabToTop()
    {
        this.SetUpperAreaHeight();
        await this.MoveTabToCoordY(this.topYCoord);
    }

    protected async Task updateScrollPos(double newPosX, double newPosY)
    {
        // Clamps the outer view to the range from 0 to topYCoord. With topYCoord 300, a scroll to
        // 340 snaps back to 300 and a bounce to -12 snaps to 0, both without animation.
        if (newPosY > this.topYCoord)
        {
            if (this.InputScrollView.ScrollY != this.topYCoord)
            {
                await this.InputScrollView.ScrollToAsync(newPosX, this.topYCoord, animated: false);
            }
        }
        else if (newPosY < 0)
        {
            if (this.InputScrollView.ScrollY != 0)
            {
                await this.InputScrollView.ScrollToAsync(newPosX, 0, animated: false);
            }
        }
    }

    private async void HomeView_Scrolled(object sender, ScrolledEventArgs e)
    {
        // Recomputed on each event, since the upper area's height can change after layout.
        this.SetUpperAreaHeight();

        try
        {
            if (this.isAutoScrolling)
            {
                return;
            }

            await this.updateScrollPos(e.ScrollX, e.ScrollY);
        }
        finally
        {
            // Recorded in the finally block, so the position is kept even when the auto-scroll
            // guard returns early.
            this.oldHomeListPosY = e.ScrollY;
        }
    }

    public async void ListView_Scrolled(object sender, ScrolledEventArgs e)
    {
        // Events from inner lists other than the selected tab's list are ignored, matched on
        // AutomationId against ListName. Senders of other types pass straight through.
        if (sender is InfoAreaScrollView)
        {
            InfoAreaScrollView scrollView = sender as InfoAreaScrollView;
            string selectTabName = this.GetSelectListName();
            if (string.IsNullOrEmpty(selectTabName))
            {
                return;
            }

            if (scrollView.AutomationId != selectTabName)
            {
                return;
            }
        }

        bool isResetCoord = false;

        this.SetUpperAreaHeight();

        try
        {
            // Swallows the first event after a tab change. The return still runs the finally
            // block, so the current position becomes the new baseline.
            if (this.tabMenuChanged == true)
            {
                this.tabMenuChanged = false;
                return;
            }

            if (this.isAutoScrolling)
            {
                return;
            }

            if (e.ScrollY > 0 && !this.isAutoScrolling)
            {
                // home を動かす
                if (!this.IsTabNearestToTop())
                {
                    if (DeviceUtils.IsAndroid())
                    {
                        isResetCoord = true;
                        await this.MoveTabToCoordY(this.topYCoord, isDelay: false, sender);
                        return;
                    }
                    else if (DeviceUtils.IsIOS())
                    {
                        isResetCoord = true;
                        await this.MoveTabToCoordY(this.topYCoord, isDelay: false, sender);

                        InfoAreaScrollView childScrollView = sender as InfoAreaScrollView;
                        if (childScrollView != default)
                        {
                            // Reverses the list's own movement. With oldListPosY 20 and ScrollY 30
                            // the delta is 10, so the list goes back to 30 - 20 = 10. Results
                            // below 0 are clamped to 0.
                            var newCoordY = Math.Max(e.ScrollY - ((e.ScrollY - this.oldListPosY) * 2), 0);
                            childScrollView.SetScrollPosY((int)newCoordY);
                        }
                    }
                }
            }
            else if (DeviceUtils.IsIOS() && e.ScrollY < 0)
            {
                var newCoordY = Math.Max(this.InputScrollView.ScrollY - (Math.Abs(e.ScrollY) * 20), 0);
                this.InputScrollView.SetScrollPosY((int)newCoordY);

                InfoAreaScrollView childScrollView = sender as InfoAreaScrollView;
                if (childScrollView != default)
                {
                    childScrollView.SetScrollPosY(0);
                }
            }
        }
        finally
        {
            // After a forced outer move the tracking is reset, and tabMenuChanged is set again, so
            // the next list event is ignored. Otherwise this event's position becomes the baseline
            // for the next delta.
            if (isResetCoord)
            {
                this.RefreshView();
            }
            else
            {
                this.oldListPosY = e.ScrollY;
                this.oldListView = sender as VisualElement;
            }
        }
    }

    /// <summary>
    /// 子供切り替え選択画面表示 
    /// </summary>
    /// <remarks>
    /// 子供切り替え画面のON/OFFを行います。
    /// </remarks>
    /// <param name="isDisplay">子供切り替え選択画面を表示するか否か</param>
    private async void ShowChildrenPopup(bool isDisplay)
    {
        if (this.viewModel == null || this.viewModel.Children == null)
        {
            return;
        }

        if (this.popupListView.PopupFrame == null)
        {
            return;
        }

        if (this.popupListView == null || this.backGroundView == null)
        {
            return;
        }

        // With no children left, the popup is closed rather than resized.
        if (this.viewModel.Children?.Count == 0)
        {
            // 子供が空になった場合は、
            // 子供切り替え画面を消去する
            await this.SwitchView(false);
            return;
        }

        // リストの更新
        if (!isDisplay)
        {
            // The list is rebuilt only when the popup is closed or being closed, so an open popup
            // is not rebuilt under the user.
            this.popupListView.CreateListView();
        }

        //// リストに表示される要素数の設定
        int displayNumberOfChildren = this.viewModel.Children.Count;
        // The visible list is capped at five rows, and more children scroll inside it.
        if (displayNumberOfChildren > HomeView.LISTVIEW_DISPLAY_NUMBER_OF_CHILDREN)
        {
            displayNumberOfChildren = HomeView.LISTVIEW_DISPLAY_NUMBER_OF_CHILDREN;
        }

        // メッセージ表示領域が存在する場合は、
        // フレームの高さに補正として、その高さを追加する
        this.popupListView.PopupFrame.HeightRequest = ADJUST_FRAME_HEIGHT + (CHILD_LIST_ITEM_HEIGHT * displayNumberOfChildren);
        if (this.popupListView.ChildAddButtonLayout.IsVisible)
        {
            this.popupListView.PopupFrame.HeightRequest += this.popupListView.ChildAddButtonLayout.HeightRequest;
        }

        // The list takes the frame height minus the bar and plus the frame's bottom margin, minus
        // the add button when it is visible.
        this.popupListView.ChildListView.HeightRequest = this.popupListView.PopupFrame.HeightRequest - this.popupListView.BarGrid.HeightRequest + this.popupListView.PopupFrame.Margin.Bottom;
        if (this.popupListView.ChildAddButtonLayout.IsVisible)
        {
            this.popupListView.ChildListView.HeightRequest -= this.popupListView.ChildAddButtonLayout.HeightRequest;
        }

        await this.SwitchView(isDisplay);
    }

    /// <summary>
    /// View画面切り替え 
    /// </summary>
    /// <remarks>
    /// 担当の子供一覧リストの
    /// 画面表示・非表示を呼出し元から取得した
    /// 引数に准じて行います
    /// </remarks>
    /// <param name="isDisplay">子供切り替え選択画面を表示するか否か</param>
    /// <returns>None</returns>
    private async Task SwitchView(bool isDisplay)
    {
        if (isDisplay)
        {
            this.popupListView.IsVisible = true;
            // Opening starts the popup 452 below its place and slides it up over 150 ms. The dim
            // background appears only after the slide ends.
            this.popupListView.TranslationY = HomeView.POSITION_Y;
            await this.popupListView.TranslateTo(0.0, 0.0, HomeView.TIME);
            this.backGroundView.IsVisible = true;
        }
        else
        {
            // Closing slides the popup down first, then hides the popup and the background
            // together.
            await this.popupListView.TranslateTo(0.0, HomeView.POSITION_Y, HomeView.TIME);
            this.popupListView.IsVisible = false;
            this.backGroundView.IsVisible = false;
        }
    }

    private double GetViewHeight()
    {
        if (DeviceUtils.IsIOS())
        {
            // On iOS the height is the grid height plus a fixed 49.
            return this.AbGrid.Height + HomeView.ADJUST_VIEW_HEIGHT;
        }

        // Parent must be a TabbedPage. The AbGrid terms cancel, so the result equals the
        // TabbedPage height.
        var tabBarHeight = (this.Parent as TabbedPage).Height - this.AbGrid.Height;
        return this.AbGrid.Height + tabBarHeight;
    }

    private double SetSafeAreaMargin()
    {
        var tabBarHeight = (this.Parent as TabbedPage).Height;
        var pageHeight = this.PageView.Height;
        // The space below the page, minus 49. With a TabbedPage height of 800 and a PageView
        // height of 700, the margin is 51.
        return tabBarHeight - pageHeight - HomeView.ADJUST_VIEW_HEIGHT;
    }

    private string GetSelectListName()
    {
        BaseInfoAreaViewModel infoArea = this.GetSelectedTabItem();
        if (infoArea == null)
        {
            return null;
        }

        return infoArea.ListName;
    }

    private BaseInfoAreaViewModel GetSelectedTabItem()
    {
        if (this.CurrentTabItem != null)
        {
            return this.CurrentTabItem;
        }

        if (this.HomeInfoAreaView != null)
        {
            // Fallback when no tab was set in code: the selected item of the carousel named
            // MenuCarouselTitle inside the info area.
            var viewCarouselText = this.HomeInfoAreaView.FindByName("MenuCarouselTitle") as CollectionView;
            if (viewCarouselText != null)
            {
                var menu = viewCarouselText as CollectionView;
                return menu.SelectedItem as BaseInfoAreaViewModel;
            }
        }

        return null;
    }

    private async Task ShowOverlayBackgroundViewAsync()
    {
        var modal = new OverlayBackgroundView();
        await this.appEssentialService.DisplayPagePopUpView(modal, false);
    }

    /// <summary>
    /// チュートリアルを開始する
    /// </summary>
    private async Task InitTutorialAsync()
    {
        // The flag is set before the first step is shown, and it is cleared only at step 4.
        this.viewModel.IsTutorial = true;

        this.tutorialView1 = new HomeTutorialView1(this.viewModel);
        this.tutorialView1.SetViewHeight(this.GetViewHeight());
        this.tutorialView1.SetLowerSafeArea(this.SetSafeAreaMargin());
        await this.appEssentialService.DisplayPagePopUpView(this.tutorialView1, false);
        this.tutorialView1.ShowTutorialView();
    }

    /// <summary>
    /// Each step fades the view from the previous step, waits 300 ms, closes the top popup, then
    /// creates and shows the next view. Calls must therefore go 1, 2, 3, 4 after InitTutorialAsync,
    /// since each step uses the field set by the one before.
    /// </summary>
    public async Task ShowTutorialViewAsync(int num)
    {
        if (num == TAP_ONE)
        {
            // TutorialView1を非表示にし、TutorialView2を表示する
            this.tutorialView1.FadeTutorialView();
            await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
            await this.appEssentialService.DisplayFinishPagePopUpView(false);

            this.tutorialView2 = new HomeTutorialView2(this.viewModel);
            this.tutorialView2.SetViewHeight(this.GetViewHeight());
            this.tutorialView2.SetLowerSafeArea(this.SetSafeAreaMargin());
            await this.appEssentialService.DisplayPagePopUpView(this.tutorialView2, false);
            this.tutorialView2.ShowTutorialView();
        }
        else if (num == TAP_TWO)
        {
            // TutorialView2を非表示にし、TutorialView3を表示する
            this.tutorialView2.FadeTutorialView();
            await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
            await this.appEssentialService.DisplayFinishPagePopUpView(false);

            this.tutorialView3 = new HomeTutorialView3(this.viewModel);
            this.tutorialView3.SetViewHeight(this.GetViewHeight());
            this.tutorialView3.SetLowerSafeArea(this.SetSafeAreaMargin());
            await this.appEssentialService.DisplayPagePopUpView(this.tutorialView3, false);
            this.tutorialView3.ShowTutorialView();
        }
        else if (num == TAP_THREE)
        {
            // TutorialView3を非表示にし、TutorialView4を表示する
            this.tutorialView3.FadeTutorialView();
            await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
            await this.appEssentialService.DisplayFinishPagePopUpView(false);

            this.tutorialView4 = new HomeTutorialView4(this.viewModel);
            this.tutorialView4.SetViewHeight(this.GetViewHeight());
            this.tutorialView4.SetLowerSafeArea(this.SetSafeAreaMargin());
            await this.appEssentialService.DisplayPagePopUpView(this.tutorialView4, false);
            await this.tutorialView4.ShowTutorialViewAsync();
            await this.viewModel.SendTealiumTutorial("0");
        }
        else if (num == TAP_FOUR && !this.IsBusy)
        {
            // TutorialView4を非表示にし、Tutorial終了
            await this.tutorialView4.HideTutorialViewAsync();
            await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
            await this.appEssentialService.DisplayFinishPagePopUpView();
            // Persisted only after the last popup has closed.
            this.settingsService.IsTutorialDisplayed = true;
            this.viewModel.IsTutorial = false;
        }

        // Every call, even one with an unmatched number, ends with a further 300 ms wait before
        // returning.
        await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
    }

    private bool IsHomeEmailModalViewShown()
    {
        var popupStack = MopupService.Instance?.PopupStack;
        // Returns true when no HomeEmailModalView is on the popup stack. It returns false when
        // such a view is present or the stack is null.
        return !popupStack?.Any(item => item is Home.Modal.HomeEmailModalView) ?? false;
    }
}
