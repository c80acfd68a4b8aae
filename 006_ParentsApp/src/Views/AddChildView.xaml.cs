/*
 * Code-behind for the add-child page that connects XAML elements to the view model. The view model
 * is taken from the XAML-set BindingContext, and its callbacks are wired to reset the button
 * layout, scroll back to the top and re-measure the scroll view. Tap handlers first clear entry
 * focus, then pass the tapped item's data to the view model and write the chosen values into the
 * tapped row's controls. A size handler stretches the settings frame to fill the space left below
 * the display frame.
 */
using Mopups.Services;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Services;
using ParentsApp.ViewModels;


namespace ParentsApp.Views;

/// <summary>
/// タブ - 子供情報追加画面
/// </summary>
public partial class AddChildView : ContentPage
{
    #region Property

    // ViewModel
    private AddChildViewModel viewModel;

    #endregion Property

    #region Constructor

    public AddChildView()
	{
		InitializeComponent();
        // This must run after InitializeComponent, which sets the BindingContext; if that is not
        // an AddChildViewModel, `as` yields null and the next line throws.
        viewModel = this.BindingContext as AddChildViewModel;

        viewModel.ResetButtonLayoutAction = () =>
        {
            ResetButtonLayout();
        };
        viewModel.RepeatRegistAction = () =>
        {
            BackScroll();
        };
        viewModel.OnShowChildInfo = ScrollViewUpdate;

        // エンドユーザ向け確認画面の表示情報 端末の大きさによって、SettingsChildInfoFrameの高さを調整
        DisplayChildInfoFrame.SizeChanged += (s, e) =>
        {
            // iOS also subtracts the header height and Android does not. With page 800, header
            // 100, display frame 300 and top margin 20, iOS gets 380 and Android gets 480. Other
            // platforms keep the previous height.
            if (DeviceUtils.IsIOS())
            {
                SettingsChildInfoFrame.MinimumHeightRequest = this.Height - Header.Height 
                    - DisplayChildInfoFrame.Height - SettingsChildInfoFrame.Margin.Top;
                return;
            }
            if (DeviceUtils.IsAndroid())
            {
                SettingsChildInfoFrame.MinimumHeightRequest = this.Height - DisplayChildInfoFrame.Height 
                    - SettingsChildInfoFrame.Margin.Top;
                return;
            }
        };
    }

    /// <summary>
    /// スクロールビューの表示を更新する
    /// </summary>
    public void ScrollViewUpdate()
    {
        Scroll.InvalidateMeasure();
    }

    /// <summary>
    /// 学年を選択する
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void SelectSchoolYear_Tapped(object sender, EventArgs e)
    {
        // フォーカスが当たっていたら外す
        LooseFocusFromInputViews();

        HorizontalStackLayout btn = sender as HorizontalStackLayout;
        // FindByName resolves the label through the tapped layout's name scope, and the view
        // model's callback writes the selected name into it.
        Label schoolYearLabel = btn.FindByName("schoolYearLabel") as Label;

        DeliveryInfoChildData data = ((TappedEventArgs)e).Parameter as DeliveryInfoChildData;
        await viewModel.SelectSchoolYear(data, (name) =>
        {
            schoolYearLabel.Text = name;
        });
    }

    /// <summary>
    /// 学習スタイルを選択する
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void SelectLearningStyle_Tapped(object sender, EventArgs e)
    {
        // フォーカスが当たっていたら外す
        LooseFocusFromInputViews();

        HorizontalStackLayout btn = sender as HorizontalStackLayout;
        Label LearningStyleLabel = btn.FindByName("LearningStyleLabel") as Label;

        DeliveryInfoChildData data = ((TappedEventArgs)e).Parameter as DeliveryInfoChildData;
        VerticalStackLayout connectButtonLayout = btn.FindByName("ConnectButtonLayout") as VerticalStackLayout;
        VerticalStackLayout InputButtonLayout = btn.FindByName("InputButtonLayout") as VerticalStackLayout;
        // The callback's flag chooses the layouts: true shows the connect buttons and hides the
        // input buttons, and false does the reverse.
        await viewModel.SelectLearningStyle(data, (name, isAttend) =>
        {
            LearningStyleLabel.Text = name;
            connectButtonLayout.IsVisible = isAttend;
            InputButtonLayout.IsVisible = !isAttend;
        });
    }

    /// <summary>
    /// ボタンのレイアウトを調整する
    /// </summary>
    private void ResetButtonLayout()
    {
        // フォーカスが当たっていたら外す
        LooseFocusFromInputViews();

        // Unlike the row lookups above, these are the page's own named layouts, put back to their
        // default: input shown and connect hidden.
        ConnectButtonLayout.IsVisible = false;
        InputButtonLayout.IsVisible = true;
    }

    /// <summary>
    /// 前ページに戻る
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        // フォーカスが当たっていたら外す
        LooseFocusFromInputViews();

        viewModel.BackPage();
    }

    /// <summary>
    /// 入力画面を初期化する
    /// </summary>
    private void BackScroll()
    {
        // The animated scroll is not awaited, so this returns before scrolling finishes.
        Scroll.ScrollToAsync(Scroll, ScrollToPosition.Start, true);
    }

    /// <summary>
    /// エントリで入力中に、コンテナ（枠）がタップされたら入力をとめる
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        LooseFocusFromInputViews();
    }

    /// <summary>
    /// 入力フォームのフォーカスをとめる
    /// </summary>
    public void LooseFocusFromInputViews()
    {
        // Only the nickname entry is unfocused here.
        ControlUtils.LooseFocusFromInputView(this.NickNameEntry);
    }

    #endregion Constructor
}
