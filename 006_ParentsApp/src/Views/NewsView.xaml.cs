/*
 * Shows a paged news list whose header, tab strip and list slide together as the user scrolls. The
 * constructor saves the list's starting top margin and gives the view model a callback that puts
 * the header back. Each scroll event goes to SlideHeader, which picks ScrollUp or ScrollDown;
 * these keep the offset between -44 and 0 before SetHeaderPotision moves every element by that
 * same amount. Each list item that appears asks the view model to load more.
 */
using ParentsApp.ViewModels;
using ParentsApp.Common;

namespace ParentsApp.Views;

public partial class NewsView : ContentPage
{
    private readonly double slideStartYPosition = 110;
    /// <summary>
    /// Saved once, so each new offset is added to the margin set in XAML rather than to a margin
    /// that was already shifted.
    /// </summary>
    private double listViewMarginTop;
    private bool isUpScroll = false;
    /// <summary>
    /// SlideHeader moves the header by the change since the last event, not by the absolute scroll
    /// position.
    /// </summary>
    private double previousPos = 0;
    private NewsViewModel viewModel;

    public NewsView()
	{
		InitializeComponent();
        listViewMarginTop = News.Margin.Top;
        viewModel = this.BindingContext as NewsViewModel;
        viewModel.ResetHeaderAction = () => { ResetHeaderPosition(); };
        News.ItemAppearing += News_ItemAppearing;
    }

    /// <summary>
    /// 表示のたびにお知らせを読み込む（詳細から戻ったときは読み込まない）
    /// </summary>
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // Runs every time the page appears, with a null argument.
        await viewModel.InitializeAsync(null);
    }

    /// <summary>
    /// 項目表示時の追加読み込み
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void News_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        var viewModel = this.BindingContext as NewsViewModel;
        if (viewModel != null)
        {
            // The view model gets the index of the item now visible and decides whether to fetch
            // the next page.
            await viewModel.LoadNextAsync(e.ItemIndex);
        };
    }

    /// <summary>
    /// Scroll時のイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
    {
        // If News is null, the comparison is false, so the header stays put, just as it does with
        // five items or fewer.
        if (viewModel.News?.Count >= 6)
        {
            SlideHeader(e.ScrollY);
        }
    }

    /// <summary>
    /// ヘッダー部分移動処理
    /// </summary>
    /// <param name="scrollYPosition"></param>
    private void SlideHeader(double scrollYPosition)
    {
        // A change of zero counts as upward. Example: previous 120, now 150 gives upward and a
        // distance of 30.
        isUpScroll = scrollYPosition - previousPos >= 0;
        var currentScrollYPos = Math.Abs(scrollYPosition - previousPos);

        if (isUpScroll)
        {
            if (DeviceUtils.IsIOS())
            {
                // On iOS the header moves only past the 110 mark; on Android it moves at any
                // position.
                if (scrollYPosition >= slideStartYPosition)
                {
                    // ① 上にスクロール && スクロール位置が「110」以上 && データが6件以上
                    // ヘッダーを移動する
                    ScrollUp(currentScrollYPos);
                }
            }
            else
            {
                // ② 上にスクロール && Androidの場合 && データが6件以上
                // ヘッダーを移動する
                ScrollUp(currentScrollYPos);
            }
        }
        else
        {
            if (DeviceUtils.IsIOS())
            {
                if (scrollYPosition <= slideStartYPosition)
                {
                    // ③ 下にスクロール && スクロール位置が「110」以下 && データが6件以上
                    // ヘッダーを移動する
                    ScrollDown(currentScrollYPos);
                }
            }
            else
            {
                // ④ 下にスクロール && Androidの場合 && データが6件以上
                // ヘッダーを移動する
                ScrollDown(currentScrollYPos);
            }
        }
        // Updated even when the header did not move, so the next change is measured from this
        // event.
        previousPos = scrollYPosition;
    }

    /// <summary>
    /// 上スクロール時
    /// </summary>
    /// <param name="currentScrollYPos"></param>
    private void ScrollUp(double currentScrollYPos)
    {
        // 移動後ポジション算出
        var pos = Header.TranslationY - currentScrollYPos;

        // headerが画面外まで行ったら止める（タイトル行までスクロールする）
        if (pos < -44)
        {
            // Example: TranslationY -30 and distance 20 give -50, which is clamped to -44 and
            // hides the title.
            pos = -44;
            HeaderTitle.Opacity = 0;
        }

        SetHeaderPotision(pos);
    }

    /// <summary>
    /// 下スクロール時
    /// </summary>
    /// <param name="currentScrollYPos"></param>
    private void ScrollDown(double currentScrollYPos)
    {
        // 移動後ポジション算出
        var pos = Header.TranslationY + currentScrollYPos;

        // headerが画面内まで戻ったら止める
        if (pos > 0)
        {
            // The title becomes visible again only once the header is fully back at 0.
            pos = 0;
            HeaderTitle.Opacity = 1;
        }

        SetHeaderPotision(pos);
    }

    /// <summary>
    /// コンポーネントにポジションをセット
    /// </summary>
    /// <param name="pos"></param>
    private void SetHeaderPotision(double pos)
    {
        // Header、Tab、リストビューの移動をまとめて行う
        Header.TranslationY = pos;
        customTabbedViews.TranslationY = pos;
        // pos is never above 0, so the list's top margin shrinks by exactly as much as the header
        // moves up.
        News.Margin = new Thickness(0, listViewMarginTop + pos, 0, 0);

        if (DeviceUtils.IsIOS())
        {
            // お知らせ0件時の「お知らせはありません」の移動
            NoNews.Margin = new Thickness(0, listViewMarginTop + pos, 0, 0);
        }
    }

    /// <summary>
    /// ヘッダー位置を最上位置まで戻す
    /// </summary>
    /// <remarks>スクロールしながらタブタップした場合にヘッダーを戻す</remarks>
    private void ResetHeaderPosition()
    {
        // iOSの場合、標準装備のTabを使ってるので、位置を最上段まで戻すとTabが上に寄って見える
        if (DeviceUtils.IsAndroid())
        {
            // Only on Android; on iOS this callback does nothing.
            SetHeaderPotision(0);
            HeaderTitle.Opacity = 1;
        }
    }
}
