/*
 * Runs the home banner carousel. The constructor gives the view model callbacks and subscribes to
 * its events. A dispatcher timer advances the carousel every DisplaySeconds and wraps back to the
 * first banner. Any position change that is not flagged as automatic, or that happens while
 * dragging, stops the timer. The refresh callback swaps in a newly built carousel control.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using ParentsApp.Common;
using ParentsApp.ViewModels.Home.BannerArea;

namespace ParentsApp.Views.Home.BannerArea;

public partial class HomeBannerAreaView : Microsoft.Maui.Controls.ContentView
{
    private HomeBannerAreaViewModel viewModel;
    private IDispatcherTimer timer;

    /// <summary>
    /// 自動スクロール中(スワイプによるスクロールと区別)
    /// </summary>
    private long isAutoScrolling;
    /// <summary>
    /// Backed by a long so that Interlocked can read and write it: 1 means true, 0 means false.
    /// </summary>
    public bool IsAutoScrolling
    {
        get => Interlocked.Read(ref isAutoScrolling) == 1;
        set => Interlocked.Exchange(ref isAutoScrolling, Convert.ToInt64(value));
    }

    public HomeBannerAreaView()
    {
        InitializeComponent();
        // The view model callbacks below assume that BindingContext is a HomeBannerAreaViewModel
        // once InitializeComponent has run.
        viewModel = BindingContext as HomeBannerAreaViewModel;
        viewModel.RefreshBannerAreaAction = RefreshBannerArea;
        viewModel.AdjustBannerMarginAction = AdjustBannerMargin;
        viewModel.SetPeekAreaInsetsAction = SetPeekAreaInsets;
        viewModel.PropertyChanged += ViewModel_PropertyChanged;
        viewModel.StartAutoScroll += StartAutoScroll;
        BannerAreaCarouselView.PositionChanged += BannerAreaCarouselView_PositionChanged;
    }

    /// <summary>
    /// バナー画像サイズ調整
    /// </summary>
    public void AdjustBannerMargin()
    {
        // A width of 320 gives a height of 130 and 375 gives 145. Wider screens keep the height
        // they already have.
        int width = (int)Math.Floor(Application.Current.MainPage.Width);
        if (width <= 330)
        {
            CarouselViewHeight.Height = 130;
        }
        else if (width <= 380)
        {
            CarouselViewHeight.Height = 145;
        }
    }

    public void DisposeBannerTimer()
    {
        timer?.Stop();
        // Clearing the field lets a second call, or StartAutoScroll, run without touching a
        // stopped timer.
        timer = null;
    }

    private void SetPeekAreaInsets(double value)
    {
        BannerAreaCarouselView.PeekAreaInsets = value;
    }

    /// <summary>
    /// ViewModel上のプロパティ更新検知用メソッド
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Replacing the banner list restarts auto-scroll from the first banner.
        if (e.PropertyName == "CarouselBannerList")
        {
            StartAutoScroll();
        }
    }


    /// <summary>
    /// カルーセルビューの自動スクロール処理
    /// スワイプによる操作では自動スクロールせず停止する。
    /// </summary>
    public void StartAutoScroll()
    {
        if (viewModel.IsCarouselView != true)
        {
            return;
        }
        if (viewModel.CarouselBannerList == null)
        {
            return;
        }
        if (viewModel.DisplaySeconds < 1)
        {
            return;
        }

        // The reset happens before the new timer exists.
        BannerAreaCarouselView.Position = 0;

        DisposeBannerTimer();
        timer = Dispatcher.CreateTimer();
        // A DisplaySeconds of 3 gives a 3000 ms tick.
        timer.Interval = TimeSpan.FromMilliseconds(viewModel.DisplaySeconds * 1000);
        timer.Tick += async (s, e) =>
        {
            if (viewModel.CarouselBannerList == null)
            {
                return;
            }
            // While this flag is set, BannerAreaCarouselView_PositionChanged does not treat the
            // move as a swipe, so the timer keeps running.
            IsAutoScrolling = true;
            // With 4 banners, position 3 wraps to 0. With an empty list the count minus one is -1,
            // so the position is set to 0.
            if (BannerAreaCarouselView.Position >= viewModel.CarouselBannerList.Count - 1)
            {
                BannerAreaCarouselView.Position = 0;
            }
            else
            {
                BannerAreaCarouselView.Position++;
            }
            if (DeviceUtils.IsAndroid())
            {
                // On Android the flag stays set a little longer, so that a PositionChanged
                // arriving after the move is still seen as automatic.
                await Task.Delay(100);
            }
            IsAutoScrolling = false;
        };
        timer.Start();
    }
    private void BannerAreaCarouselView_PositionChanged(object sender, PositionChangedEventArgs e)
    {
        // 自動スクロール以外 or スワイプでのスクロールの場合
        if (IsAutoScrolling == false || (sender as CarouselView)?.IsDragging == true)
        {
            // Stopping the timer ends auto-scroll until StartAutoScroll runs again.
            DisposeBannerTimer();
        }
    }

    /// <summary>
    /// RefreshView.Refreshedイベントからの画面更新用
    /// </summary>
    private void RefreshBannerArea()
    {
        // The old control is emptied and unhooked before removal, so it no longer reacts to the
        // view model or calls the handler.
        BannerAreaCarouselView.ItemsSource = null;
        BannerAreaCarouselView.CurrentItem = null;
        BannerAreaCarouselView.ItemTemplate = null;
        BannerAreaCarouselView.PositionChanged -= BannerAreaCarouselView_PositionChanged;

        BannerAreaCarouselView.RemoveBinding(ItemsView.ItemsSourceProperty);
        BannerAreaCarouselView.RemoveBinding(CarouselView.CurrentItemProperty);

        // carouselview再生成処理。
        // 直接やるとRecyclerView.CheckNoChildDuringStepのエラーが起きるため、別の方法で対応。
        StackBody.Children.Remove(BannerAreaCarouselView);
        // The new control reuses the existing indicator, layout and template, so it looks the same
        // as the one it replaces.
        var newView = new ParentsApp.Controls.HomeBannerCarouselView
        {
            IsScrollAnimated = true,
            IndicatorView = BannerAreaIndicator,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
            PeekAreaInsets = BannerAreaListTemplate.PEEK_AREA_INSETS, // 余白を追加
            ItemsLayout = CarouselViewLinearItemsLayout, // LinearItemsLayout (横向きのリスト) を適用
            ItemTemplate = BannerTemplate
        };
        if (DeviceUtils.IsAndroid())
        {
            newView.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.CenterAndExpand;
            newView.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand;
        }
        else if (DeviceUtils.IsIOS())
        {
            newView.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Fill;
            newView.HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Fill;
        }

        // The handler and bindings are attached again because the new control starts with none.
        newView.PositionChanged += BannerAreaCarouselView_PositionChanged;
        newView.SetBinding(ItemsView.ItemsSourceProperty, "CarouselBannerList");
        newView.SetBinding(CarouselView.CurrentItemProperty, "CurrentBanner");

        StackBody.Children.Add(newView);

        // The field now points to the new control, and the timer tick reads this field, so later
        // ticks move the new carousel.
        BannerAreaCarouselView = newView;
    }
}
