/*
 * Customises the Android bottom navigation of the main tabbed page. It fixes label size and shift
 * mode, gives the community tab a custom touch listener, and asks the home view model to scroll to
 * the top when the home tab is reselected. It also shows a badge on each tab: BadgeViews maps each
 * tab page to its BadgeView. Badges are created when the element is attached or a tab is added,
 * kept in step through each page's PropertyChanged, and dropped when a tab is removed or the
 * renderer is disposed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Graphics;
using Android.Views;
using Application = Android.App.Application;
using View = Microsoft.Maui.Controls.View;
using Microsoft.Maui.Controls.Compatibility.Platform.Android.AppCompat;
using ParentsApp.Common;
using ParentsApp.Droid.Extensions;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;

namespace ParentsApp.Droid.Renderers;

/// <summary>
/// Tabbedpageのカスタマイズを行う際に呼び出されるクラスです。
/// ボトムナビゲーションのバッジ対応などをしています。
/// </summary>
public class CustomTabbedPageRenderer : TabbedPageRenderer, BottomNavigationView.IOnNavigationItemReselectedListener
{
    /// <summary>
    /// Menu view holding one item view per tab; AddTabBadge finds a tab's item view here by index,
    /// so this must be set before any badge is added.
    /// </summary>
    private ViewGroup bottomNavigationMenuView;

    /// <summary>
    /// 表示中のタブページ
    /// </summary>
    private MainView _page;

    /// <summary>
    /// タブごとにバッジレンダラーを保持する
    /// </summary>
    protected readonly Dictionary<Element, BadgeView> BadgeViews = new Dictionary<Element, BadgeView>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="context"></param>
    public CustomTabbedPageRenderer(Android.Content.Context context) : base(context)
    {
    }

    /// <summary>
    /// タブ選択イベント
    /// </summary>
    /// <param name="p0"></param>
    public async void OnNavigationItemReselected(IMenuItem? p0)
    {
        // タブがホームの場合、画面の一番上にスクロールする
        if ((_page?.CurrentPage as HomeView) != null)
        {
            // Reselecting the home tab re-runs its view model's InitializeAsync with
            // IsScrollToZero set, which is how the scroll to the top is requested; reselecting any
            // other tab does nothing.
            HomeViewData param = new HomeViewData
            {
                IsScrollToZero = true
            };
            // スクロールするとき
            await ((_page?.CurrentPage.BindingContext as ViewModelBase)!).InitializeAsync(param);
        }
    }

    /// <summary>
    /// プロパティに変更があった時に実行されます。
    /// </summary>
    /// <param name="e"></param>
    protected override void OnElementChanged(Microsoft.Maui.Controls.Platform.ElementChangedEventArgs<Microsoft.Maui.Controls.TabbedPage> e)
    {
        base.OnElementChanged(e);
        if (e.NewElement != null)
        {
            // Relies on the layout built by the base renderer: a RelativeLayout whose second child
            // is the BottomNavigationView, whose first child is the menu view. If the first child
            // is not a RelativeLayout, none of the setup below runs.
            if (GetChildAt(0) is Android.Widget.RelativeLayout bottomNavigationLayout)
            {
                var bottomNavigationView = bottomNavigationLayout.GetChildAt(1) as BottomNavigationView;
                // ボトムナビゲーションのメニュービューの参照をとります
                bottomNavigationMenuView = (Google.Android.Material.BottomNavigation.BottomNavigationMenuView)bottomNavigationView!.GetChildAt(0)!;

                //未選択状態で文字ありシフトなし
                Microsoft.Maui.Controls.Platform.BottomNavigationViewUtils.SetShiftMode(bottomNavigationView, false, false);
                // タブ再選択時のイベント
                bottomNavigationView.SetOnNavigationItemReselectedListener(this);
                // コミュニティタブのタッチイベント
                bottomNavigationView.SetItemOnTouchListener(1, new CommunityViewTouchListener());

                // タブ取得
                _page = (MainView)e.NewElement;

                if (bottomNavigationMenuView == null)
                {
                    LogUtil.OutputLogOfConsole("No TabLayout found. Badge not added");
                }

                // Badges are added for the tabs present now; tabs added later get theirs through
                // OnTabAdded.
                for (int i = 0; i < bottomNavigationMenuView!.ChildCount; i++)
                {
                    AddTabBadge(i);
                }

                // These subscriptions are undone in Dispose.
                Element.ChildAdded += OnTabAdded;
                Element.ChildRemoved += OnTabRemoved;

                var menuview = bottomNavigationView.GetChildAt(0) as Google.Android.Material.BottomNavigation.BottomNavigationMenuView;
                // Each item view's second child is a BaselineLayout holding two TextViews, and
                // both get the same 10sp size.
                for (int i = 0; i < menuview!.ChildCount; i++)
                {
                    var itemsview = menuview.GetChildAt(i) as Google.Android.Material.BottomNavigation.BottomNavigationItemView;

                    // 2番目の子要素にラベルが格納されています
                    var item = itemsview!.GetChildAt(1);

                    // 1つ目のラベル
                    Android.Widget.TextView label = (Android.Widget.TextView)((Google.Android.Material.Internal.BaselineLayout)item!).GetChildAt(0);

                    // 2つ目のラベル
                    Android.Widget.TextView labelsub = (Android.Widget.TextView)((Google.Android.Material.Internal.BaselineLayout)item!).GetChildAt(1);

                    // ラベルの文字サイズを10spにします
                    label!.SetTextSize(Android.Util.ComplexUnitType.Sp, 10F);
                    labelsub!.SetTextSize(Android.Util.ComplexUnitType.Sp, 10F);
                }
            }
        }
        else
        {
            // タブ開放
            _page = (MainView)e.OldElement;
        }
    }

    /// <summary>
    /// タブのプロパティに変更があったときに実行されます。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void OnTabbedPagePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Badge text and color are attached properties on each tab page; only changes to those
        // two, on a page already in BadgeViews, are applied, and everything else is ignored.
        if (!(sender is Element element))
        {
            return;
        }

        if (!BadgeViews.TryGetValue(element, out var badgeView))
        {
            return;
        }

        if (e.PropertyName == Controls.CustomTabbedPage.BadgeTextProperty.PropertyName)
        {
            badgeView.Text = Controls.CustomTabbedPage.GetBadgeText(element);
        }
        else if (e.PropertyName == Controls.CustomTabbedPage.BadgeColorProperty.PropertyName)
        {
            badgeView.BadgeColor = Microsoft.Maui.Controls.Compatibility.Platform.Android.ColorExtensions.ToAndroid(Controls.CustomTabbedPage.GetBadgeColor(element));
        }
    }

    /// <summary>
    /// プロパティに変更があったときに実行されます。
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // Detaches the handlers added in OnElementChanged and AddTabBadge before the base dispose;
        // if Element is already null, nothing is detached.
        if (Element != null)
        {
            foreach (var tabbedPage in Element.Children)
            {
                tabbedPage.PropertyChanged -= OnTabbedPagePropertyChanged;
            }
            Element.ChildRemoved -= OnTabRemoved;
            Element.ChildAdded -= OnTabAdded;

            BadgeViews.Clear();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// タブにバッジを追加します。
    /// </summary>
    /// <param name="tabIndex"></param>
    private void AddTabBadge(int tabIndex)
    {
        // tabIndex indexes both Element.Children and the menu view's children, so this relies on
        // tabs and menu items being in the same order.
        var childPage = Element.Children[tabIndex];
        var tabView = (bottomNavigationMenuView?.GetChildAt(tabIndex) as ViewGroup)!;

        if (tabView == null)
        {
            LogUtil.OutputLogOfConsole("Plugin.Badge: Badge target cannot be null. Badge not added.");
            return;
        }

        // A BadgeView already inside the item is reused, so calling this again for the same tab
        // doesn't create a second badge.
        var badge = tabView.FindChildOfType<BadgeView>();

        if (badge == null)
        {
            // アイコンを対象にバッジを作成します
            var imageView = tabView.FindChildOfType<Android.Widget.ImageView>();
            badge = BadgeView.ForTargetLayout(Context, imageView);
        }

        BadgeViews[childPage] = badge;

        var badgeText = Controls.CustomTabbedPage.GetBadgeText(childPage);
        badge.Text = badgeText;

        var badgeColor = Controls.CustomTabbedPage.GetBadgeColor(childPage);
        // A transparent color leaves the badge's existing color in place.
        if (badgeColor != Colors.Transparent)
        {
            badge.BadgeColor = Microsoft.Maui.Controls.Compatibility.Platform.Android.ColorExtensions.ToAndroid(badgeColor);
        }

        // Remove/addをしているため
        childPage.PropertyChanged -= OnTabbedPagePropertyChanged;
        // Removing before adding means a page passed here more than once is subscribed only once.
        childPage.PropertyChanged += OnTabbedPagePropertyChanged;
    }

    /// <summary>
    /// タブが削除されたときに実行されます。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OnTabRemoved(object? sender, ElementEventArgs e)
    {
        // Unsubscribing and removing the entry stop a removed page from updating a badge or being
        // held by BadgeViews.
        e.Element.PropertyChanged -= OnTabbedPagePropertyChanged;
        BadgeViews.Remove(e.Element);

    }

    /// <summary>
    /// タブが追加されたときに実行されます。
    /// </summary>
    /// <param name="sender"></param>
    const int DelayBeforeTabAdded = 10;
    async void OnTabAdded(object? sender, ElementEventArgs e)
    {
        // AddTabBadge needs the new tab's menu item view; after the 10 ms wait, if that view is
        // still missing, it logs and returns without a badge.
        await Task.Delay(DelayBeforeTabAdded);

        var childPage = e.Element as Page;

        if (childPage == null)
        {
            return;
        }

        var tabIndex = Element.Children.IndexOf(childPage);
        AddTabBadge(tabIndex);
    }
}
