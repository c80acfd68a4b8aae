/*
 * Code-behind for a child edit page that takes its ChildEditViewModel from the BindingContext set
 * during InitializeComponent. It hands the view model two callbacks so the view model can clear
 * input focus and re-measure the scroll view. Each tap handler first removes focus from the
 * nickname entry. The selection handlers then stop when the child's registration status matches
 * the locked constant; otherwise they call a view model method with a callback that updates
 * controls found by name in the tapped layout.
 */
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class ChildEditView : ContentPage
{
    private ViewModels.ChildEditViewModel? viewModel = null;

    public ChildEditView()
	{
		InitializeComponent();
        // The XAML must set a ChildEditViewModel as BindingContext, because with any other value
        // the cast gives null and the next line throws.
        viewModel = this.BindingContext as ViewModels.ChildEditViewModel;
        viewModel.OnLooseFocusFromInputViews = LooseFocusFromInputViews;
        viewModel.OnScrollViewUpdate = ScrollViewUpdate;
    }
    // サイズ最適化
    public void ScrollViewUpdate()
    {
        // 入力ビューのフォーカスを外す
        LooseFocusFromInputViews();
        // スクロールビューサイズ調整
        InputScrollView.InvalidateMeasure();
    }

    private async void SelectSchoolYear_Tapped(object sender, EventArgs e)
    {
        // 入力ビューからフォーカスを外す
        LooseFocusFromInputViews();

        // 編集不可の場合は処理しない
        if (viewModel.Child.RegistrationStatus == Const.REGISTER_STATUS_SHIMAKURA)
        {
            return;
        }

        // The handler expects the sender to be a HorizontalStackLayout and the tap parameter to be
        // the child's DeliveryInfoChildData.
        var layout = sender as HorizontalStackLayout;
        // 学年テキスト
        var schoolYearLabel = layout.FindByName("schoolYearLabel") as Label;
        // 子供情報
        var child = ((TappedEventArgs)e).Parameter as DeliveryInfoChildData;

        // 学年を選択
        await viewModel.SelectSchoolYear(child,
            (string name) => {
                // テキスト更新
                schoolYearLabel.Text = name;
            }
        );
    }
    private async void SelectLearningStyle_Tapped(object sender, EventArgs e)
    {
        // 入力ビューからフォーカスを外す
        LooseFocusFromInputViews();

        // 編集不可の場合は処理しない
        if (viewModel.Child.RegistrationStatus == Const.REGISTER_STATUS_SHIMAKURA)
        {
            return;
        }

        var layout = sender as HorizontalStackLayout;
        // 学習形態テキスト
        var LearningStyleLabel = layout.FindByName("LearningStyleLabel") as Label;
        // 子供情報
        var child = ((TappedEventArgs)e).Parameter as DeliveryInfoChildData;

        // 通信ボタンレイアウト
        var connectButtonLayout = layout.FindByName("ConnectButtonLayout") as VerticalStackLayout;
        // 入力ボタンレイアウト
        var InputButtonLayout = layout.FindByName("InputButtonLayout") as VerticalStackLayout;

        // 学習形態を選択
        await viewModel.SelectLearningStyle(child,
            (string name, bool isAttend) => {
                // テキスト更新
                LearningStyleLabel.Text = name;
                // ボタンレイアウトの切り替え
                connectButtonLayout.IsVisible = isAttend;
                // The two layouts switch in opposite ways, so exactly one is shown: isAttend true
                // shows the connect buttons and hides the input buttons.
                InputButtonLayout.IsVisible = !isAttend;
            }
        );
    }
    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        // 入力ビューからフォーカスを外す
        LooseFocusFromInputViews();

        // 画面を戻る
        viewModel.BackPage();
    }
    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        // 入力ビューからフォーカスを外す
        LooseFocusFromInputViews();
    }
    /// <summary>
    /// NickNameEntry is the only input this unfocuses, so any new Entry needs adding here.
    /// </summary>
    public void LooseFocusFromInputViews()
    {
        // 入力ビューからフォーカスを外す
        ControlUtils.LooseFocusFromInputView(NickNameEntry);
    }
}
