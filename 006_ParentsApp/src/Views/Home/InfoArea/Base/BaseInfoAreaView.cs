/*
 * Base content view for home info areas that ties a scrolling list to a view model and passes list
 * scroll events on to the enclosing HomeView. When the view is parented, it searches up the visual
 * tree for a HomeView. If one is found and the binding context is a BaseInfoAreaViewModel, it
 * subscribes that HomeView's scroll method to ListScrollHandler and gives the view model callbacks
 * that rebuild, reload or rescroll the list. If no HomeView is found, it unsubscribes and drops
 * both stored references. CreateListView and RemoveListView attach and detach a list's event
 * handler, bindings and styling in matching pairs, and scrolls reach ListView_Scrolled, which
 * calls whatever ListScrollHandler holds.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Converters;

namespace ParentsApp.Views.Home.InfoArea.Base
{
    public class BaseInfoAreaView : ContentView, IInfoAreaViewHelper
    {
        public delegate void ListScrollDelegate(object sender, ScrolledEventArgs e);

        /// <summary>
        /// Multicast delegate: ListView_Scrolled invokes every subscriber, so SetupViewModel
        /// removes before adding to keep the HomeView method held once.
        /// </summary>
        public ListScrollDelegate ListScrollHandler;

        /// <summary>
        /// Set in SetupViewModel and cleared in ClearViewModel; OnParentSet passes it to
        /// ClearViewModel so the previous HomeView can be unsubscribed.
        /// </summary>
        protected HomeView currentHomeView;

        protected ViewModels.Home.InfoArea.Base.BaseInfoAreaViewModel currentBindingContext;

        /// <summary>
        /// True until SetIsNotInit runs, which each view-model refresh callback does after its own
        /// work.
        /// </summary>
        protected bool isInit = true;

        public BaseInfoAreaView()
        {

        }

        public async void ListView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // リストのスクロールイベントを基底クラスでハンドリング
            if (ListScrollHandler != null)
            {
                this.ListScrollHandler(sender, e);
            }
            else if (DeviceUtils.IsIOS())
            {
                // この段階のインスタンスはHomeViewオブジェクトではなさそうだが、たまに入る。
                // IOSの場合にスクロール時のCell再構築で入るみたい。

                // 親のViewに入っている場合（Tabを渡り歩くViewに対して別にScrollViewをつけるとエラーになる）
                var homeView = GetHomeViewFromParent();
                // Reached only while no handler is subscribed, so an iOS scroll that arrives
                // before SetupViewModel's delayed subscription attaches the HomeView here; the
                // delayed remove-then-add then leaves one copy, and later scrolls take the first
                // branch.
                if (homeView is not null)
                {
                    if (this.BindingContext is ViewModels.Home.InfoArea.Base.BaseInfoAreaViewModel)
                    {
                        // この処理が入るかどうかは分からないが、一応永続的にしとく。
                        this.ListScrollHandler += homeView.ListView_Scrolled;
                    }
                }
            }
            
        }

        /// <summary>
        /// 初期化済みに
        /// </summary>
        public virtual void SetIsNotInit()
        {
            isInit = false;
        }

        /// <summary>
        /// ListViewの解除
        /// </summary>
        /// <param name="listView"></param>
        public virtual void RemoveListView(InfoAreaScrollView listView = null)
        {
            // イベントの登録を解除する
            listView.ItemTemplateSelector = null;
            listView.BackgroundColor = Colors.White;
            listView.IsVisible = false;
            // A new delegate for the same method and target compares equal, so this removes the
            // one added in CreateListView.
            listView.Scrolled -= new EventHandler<ScrolledEventArgs>(ListView_Scrolled);
            listView.RemoveBinding(VirtualListView.AdapterProperty);
            listView.RemoveBinding(VirtualListView.IsVisibleProperty);
        }

        /// <summary>
        /// ListViewの作成
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="absoluteLayout"></param>
        public virtual void CreateListView(InfoAreaScrollView listView = null, AbsoluteLayout absoluteLayout = null)
        {
            listView.BackgroundColor = Colors.White;
            listView.VerticalOptions = LayoutOptions.Fill;
            listView.SeparatorVisibility = SeparatorVisibility.None;
            listView.Scrolled += new EventHandler<ScrolledEventArgs>(ListView_Scrolled);
            // Adapter and visibility are bound to the context's Adapter and IsListRefreshRequired;
            // the converter inverts the flag, so the list is hidden while a refresh is required.
            listView.SetBinding(VirtualListView.AdapterProperty, "Adapter");
            listView.SetBinding(VirtualListView.IsVisibleProperty, "IsListRefreshRequired", converter: new InverseBoolConverter());

            var inview = listView as IView;
            if (inview is not null)
            {
                // With all flags proportional, x 0, width 1 and height 1 fill the layout, and y 1
                // gives a position of (layoutHeight − childHeight) × 1 = 0, so the list covers the
                // whole area.
                absoluteLayout.SetLayoutBounds(inview, new Rect(0, 1, 1, 1));
                absoluteLayout.SetLayoutFlags(inview, AbsoluteLayoutFlags.All);
            }

            // Index 0 makes the list the first child, so later children are drawn over it.
            absoluteLayout.Children.Insert(0, listView);
        }

        /// <summary>
        /// DataReload
        /// </summary>
        /// <param name="listView"></param>
        public virtual void ReloadData(InfoAreaScrollView listView = null)
        {
            if (listView is not null)
            {
                // Only re-runs layout; InvalidateData below calls the list's own InvalidateData
                // instead.
                listView.InvalidateLayout();
            }
        }

        /// <summary>
        /// Data更新
        /// </summary>
        /// <param name="listView"></param>
        public virtual void InvalidateData(InfoAreaScrollView listView = null)
        {
            if (listView is not null)
            {
                listView.InvalidateData();
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        protected override void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Stored even without a parent, so the view model receives its callbacks as soon as it
            // is bound; SetupViewModel repeats this once a HomeView is found.
            this.currentBindingContext = this.BindingContext as ViewModels.Home.InfoArea.Base.BaseInfoAreaViewModel;
            if (this.currentBindingContext is not null)
            {
                this.SetViewModelAction(this.currentBindingContext);
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // 親のViewに入っている場合（Tabを渡り歩くViewに対して別にScrollViewをつけるとエラーになる）
            var homeView = GetHomeViewFromParent();
            // Both a HomeView ancestor and a BaseInfoAreaViewModel context are required; otherwise
            // the handler for the previously stored HomeView is removed.
            if (homeView is not null)
            {
                // 親のHome画面を持っておく。
                var root = homeView;
                // HomeViewのイベントにつなぐ
                if (this.BindingContext is ViewModels.Home.InfoArea.Base.BaseInfoAreaViewModel vm)
                {

                    this.SetupViewModel(root);
                    return;
                }
            }

            this.ClearViewModel(this.currentHomeView);
        }

        protected HomeView GetHomeViewFromParent()
        {
            HomeView? hv = null;

            // Walks up Parent links while they are VisualElements and returns the first HomeView
            // found.
            VisualElement? ve = (VisualElement?)this.Parent;
            while (ve is not null)
            {
                HomeView? home = ve as HomeView;
                if (home is not null)
                {
                    hv = home;
                    break;
                }
                // 親を取得
                VisualElement? parent = ve.Parent as VisualElement;
                if (parent is not null)
                {
                    ve = parent;
                }
                else
                {
                    // Any non-visual parent, such as the root Window, ends the search with null.
                    var pwind = ve.Parent as Window;
                    if (pwind is not null)
                    {
                        // 親に到達したら
                        ve = null;
                    }
                    else
                    {
                        // 親が見つからない場合は null を返す
                        ve = null;
                    }
                }
            }
            return hv;
        }

        protected void SetupViewModel(HomeView homeView)
        {

            if (DeviceUtils.IsAndroid())
            {
                // Removing before adding keeps a single subscription when the view is parented
                // again.
                this.ListScrollHandler -= homeView.ListView_Scrolled;
                this.ListScrollHandler += homeView.ListView_Scrolled;
            }
            else if (DeviceUtils.IsIOS())
            {
                this.ListScrollHandler -= homeView.ListView_Scrolled;
                this.InitScrollPos();
                // IOSの場合は、ちょっと待って登録する。
                Task.Run(async () =>
                {
                    await Task.Delay(500);
                    this.ListScrollHandler -= homeView.ListView_Scrolled;
                    this.ListScrollHandler += homeView.ListView_Scrolled;
                });
            }

            currentHomeView = homeView;

            this.currentBindingContext = this.BindingContext as ViewModels.Home.InfoArea.Base.BaseInfoAreaViewModel;
            if (this.currentBindingContext is not null)
            {
                this.SetViewModelAction(this.currentBindingContext);
            }
        }

        protected void ClearViewModel(HomeView homeView)
        {
            this.ClearScrollHandler(homeView);

            if (this.currentBindingContext is not null)
            {
                // The view model is refreshed and given its callbacks again before both references
                // are dropped, so its actions still call into this view.
                this.currentBindingContext.RefreshViewModel();
                this.SetViewModelAction(this.currentBindingContext);
            }

            currentHomeView = null;
            this.currentBindingContext = null;
        }

        protected void ClearScrollHandler(HomeView homeView)
        {
            if (this.ListScrollHandler is not null)
            {
                if (homeView is not null)
                {
                    this.ListScrollHandler -= homeView.ListView_Scrolled;
                }
                // Nulling the field also drops any other subscribers, including ones added for a
                // different HomeView.
                this.ListScrollHandler = null;
            }
        }

        /// <summary>
        /// Scroll位置を初期位置に戻す
        /// </summary>
        /// <param name="listView"></param>
        public virtual void InitScrollPos(InfoAreaScrollView listView = null)
        {
            // Does nothing without a list or adapter, scrolls to the top only when the adapter
            // holds at least one item, and ignores any exception from scrolling.
            if (listView is null || listView.Adapter is null)
            {
                return;
            }

            // 上に戻す予防線
            var adapter = listView.Adapter;
            try
            {
                if (0 < adapter.Items.Count)
                {
                    listView.SetScrollPosY(0);
                }
            }
            catch { } // あまりきにしない
        }

        /// <summary>
        /// 個別のViewModelに連動したActionを作る。
        /// </summary>
        /// <param name="vm"></param>
        private void SetViewModelAction(ViewModels.Home.InfoArea.Base.BaseInfoAreaViewModel vm)
        {
            // Each callback calls the virtual methods with no arguments, so an override receives
            // the call with its parameters at their null defaults.
            vm.OnRefreshListView = new System.Action(() =>
            {
                // Rebuilds only when the view model reports that a refresh is required; either way
                // the view is then marked initialized.
                if (vm.IsListRefreshRequired)
                {
                    this.CreateListView();
                }
                this.SetIsNotInit();
            });

            // Here the rebuild depends on isChildChanged instead, and callBack runs only after a
            // rebuild.
            vm.OnRefreshListViewForIOS = new System.Action<bool, System.Action>((isChildChanged, callBack) =>
            {
                // NOTE : IOSチェックの場合はこどもがスクロールしたときに強制リセットされる必要がある。
                if (isChildChanged)
                {
                    this.CreateListView();
                    if (callBack is not null)
                    {
                        callBack();
                    }
                }
                this.SetIsNotInit();
            });

            vm.OnReloadData = new System.Action(() =>
            {
                this.ReloadData();
            });

            // ちょっと応急処置だが、こどもが変わったらその位置を表示する
            vm.OnInitScrollPos = new System.Action(() =>
            {
                this.InitScrollPos();
            });
        }

    }
}
