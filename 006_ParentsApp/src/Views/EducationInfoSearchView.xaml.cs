/*
 * Connects the search page to its view model by handing it callbacks at construction. The view
 * model can then drop search-box focus, scroll either result list to the top, force a list
 * relayout and attach paging handlers. Header size changes recompute the picker's maximum width.
 * On Android, the entry's built-in clear button is replaced by a separate button that shows only
 * while the entry is focused and holds text.
 */
namespace ParentsApp.Views;

using ParentsApp.ViewModels;
using ParentsApp.Common;

/// <summary>
/// 教育情報検索画面
/// </summary>
public partial class EducationInfoSearchView : ContentPage
{
    /// <summary>
    /// Pickerの矢印画像の幅
    /// </summary>
    const double picker_image_width = 29;

    /// <summary>
    /// ビューモデル
    /// </summary>
    private EducationInfoSearchViewModel viewModel;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public EducationInfoSearchView()
    {
        InitializeComponent();
        // The BindingContext is set by the XAML inside InitializeComponent, so this must come
        // after it; if it is not an EducationInfoSearchViewModel, as yields null and the next line
        // throws.
        this.viewModel = this.BindingContext as EducationInfoSearchViewModel;
        this.viewModel.OnLooseFocusFromInputView = OnLooseFocusFromInputView;
        this.viewModel.OnScrollToFirstItemPosition = ScrollToFirstItemPosition;
        this.viewModel.OnReloadEducationListView = ReloadEducationListView;
        this.viewModel.OnReloadCommunityListView = ReloadCommunityListView;
        this.viewModel.OnInitializing = OnInitializing;

        this.HeaderParentGrid.SizeChanged += HeaderParentGrid_SizeChange;

        // On Android, SearchClearbutton is re-evaluated on focus and on every text change and
        // hidden on unfocus, standing in for the native clear button turned off below.
        if (DeviceUtils.IsAndroid())
        {
            this.SearchEntry.ClearButtonVisibility = ClearButtonVisibility.Never;
            this.SearchEntry.Focused += SearchEntryEvent_IsVisibleImage;
            this.SearchEntry.TextChanged += SearchEntryEvent_IsVisibleImage;
            this.SearchEntry.Unfocused += SearchEntry_UnFocused;
            this.SearchEntry.Margin = new Thickness(6, 0, 36, 0);
        }
    }

    /// <summary>
    /// BorderlessPickerの変更イベント
    /// </summary>
    /// <param name="sender">イベント送信者</param>
    /// <param name="e">イベント引数</param>
    private void BorderlessPicker_SelectedIndexChanged(object sender, EventArgs e)
    {
        // 入力欄のピッカー情報を透明で設定
        this.HeaderTitlePicker.TextColor = Colors.Transparent;

        // フォーカスを移動させることで入力欄のピッカー情報を再描画させる
        ControlUtils.LooseFocusFromInputView(this.SearchEntry);
    }

    /// <summary>
    /// BorderlessCustomEntryのフォーカスイベント
    /// </summary>
    /// <param name="sender">イベント送信者</param>
    /// <param name="e">イベント引数</param>
    private void BorderlessEntry_Focused(object sender, FocusEventArgs e)
    {
        // Focusing the entry leaves search result mode before any new input.
        this.viewModel.IsSearchResultMode = false;
    }

    /// <summary>
    /// HeaderParentGridのSizeChangeイベント
    /// </summary>
    /// <param name="sender">イベント送信者</param>
    /// <param name="e">イベント引数</param>
    private void HeaderParentGrid_SizeChange(object sender, EventArgs e)
    {
        Grid headerParentGrid = this.HeaderParentGrid;
        var parentColumns = headerParentGrid.ColumnDefinitions;
        // GridLength.Value is used as device units, so columns 0 and 2 are expected to have fixed
        // widths; for example, a 360-wide grid with columns of 40 and 50 leaves 270.
        var parentWidth = headerParentGrid.Width - parentColumns[0].Width.Value - parentColumns[2].Width.Value;
        // Subtracting the 29-wide arrow image from that 270 caps the picker at 241.
        HeaderPicker.MaximumWidthRequest = parentWidth - picker_image_width;
    }

    /// <summary>
    /// 検索用テキストボックスの文字列イベント
    /// </summary>
    /// <param name="sender">イベント送信者</param>
    /// <param name="e">イベント引数</param>
    private void SearchEntryEvent_IsVisibleImage(object sender, EventArgs e)
    {
        // A null Text makes the comparison false, so the button stays hidden.
        this.SearchClearbutton.IsVisible = SearchEntry.Text?.Length > 0;
    }

    /// <summary>
    /// BorderlessCustomEntryのフォーカスアウトイベント
    /// </summary>
    /// <param name="sender">イベント送信者</param>
    /// <param name="e">イベント引数</param>
    private void SearchEntry_UnFocused(object sender, EventArgs e)
    {
        this.SearchClearbutton.IsVisible = false;
    }

    /// <summary>
    /// On Android, emptying the text raises TextChanged, which hides the clear button through
    /// SearchEntryEvent_IsVisibleImage.
    /// </summary>
    private void OnClearButton(object sender, EventArgs e)
    {
        SearchEntry.Text = string.Empty;
    }

    /// <summary>
    /// Containerタップイベント
    /// </summary>
    /// <param name="sender">イベント送信者</param>
    /// <param name="e">イベント引数</param>
    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        // フォーカスを外す
        ControlUtils.LooseFocusFromInputView(this.SearchEntry);
    }

    /// <summary>
    /// ビュー画面から検索ボックスのフォーカスを外すイベント
    /// </summary>
    private void OnLooseFocusFromInputView()
    {
        // フォーカスを外す
        ControlUtils.LooseFocusFromInputView(this.SearchEntry);
    }

    /// <summary>
    /// 初期化中のイベント
    /// </summary>
    private void OnInitializing()
    {
        // 教育情報検索
        if (EducationListView != null)
        {
            // アイテム表示時に次ページの読み込みを行う
            this.EducationListView.ItemAppearing += async (sender, e) =>
            {
                // Each appearing row passes its index to the view model, which loads further
                // education results from it.
                await this.viewModel.LoadNextEducationInfoAsync(e.ItemIndex);
            };
        }

        // 地域情報検索
        if (CommunityListView != null)
        {
            // アイテム表示時に次ページの読み込みを行う
            this.CommunityListView.ItemAppearing += async (sender, e) =>
            {
                // Same paging hook as above, applied to the community results list.
                await this.viewModel.LoadNextCommunityInfoAsync(e.ItemIndex);
            };
        }
    }

    /// <summary>
    /// 最初の記事位置へスクロールさせるイベント
    /// </summary>
    /// <param name="isScrollEducation">スクロールさせたのは教育情報か</param>
    private void ScrollToFirstItemPosition(bool isScrollEducation)
    {
        // 教育情報
        if (isScrollEducation)
        {
            // A null or empty result collection compares false, so nothing scrolls; Android uses
            // SetScrollPosition, iOS uses SetScrollPosY, and other platforms do nothing.
            if (this.viewModel.SearchResultEducationInfos?.Count > 0)
            {
                // Android
                if (DeviceUtils.IsAndroid())
                {
                    this.EducationListView?.SetScrollPosition(0);
                }
                // iOS
                else if (DeviceUtils.IsIOS())
                {
                    this.EducationListView?.SetScrollPosY(0);
                }
            }
        }
        // 地域情報
        else
        {
            if (this.viewModel.SearchResultCommunityInfos?.Count > 0)
            {
                // Android
                if (DeviceUtils.IsAndroid())
                {
                    this.CommunityListView?.SetScrollPosition(0);
                }
                // iOS
                else if (DeviceUtils.IsIOS())
                {
                    this.CommunityListView?.SetScrollPosY(0);
                }
            }
        }
    }

    /// <summary>
    /// EducationListViewを強制的に再描画させる
    /// </summary>
    private void ReloadEducationListView()
    {
        // Unlike the scroll calls, there is no null check, so EducationListView must exist when
        // the view model invokes this.
        this.EducationListView.InvalidateLayout();
    }

    /// <summary>
    /// CommunityListViewを強制的に再描画させる
    /// </summary>
    private void ReloadCommunityListView()
    {
        // Same requirement for CommunityListView; InvalidateLayout makes the list lay its items
        // out again.
        this.CommunityListView.InvalidateLayout();
    }
}
