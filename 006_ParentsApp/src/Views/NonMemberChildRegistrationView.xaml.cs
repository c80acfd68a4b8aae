using ParentsApp.Common;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// 会員番号のないお子さまの登録画面
/// </summary>
public partial class NonMemberChildRegistrationView : ContentPage
{
    private readonly NonMemberChildRegistrationViewModel viewModel;

    public NonMemberChildRegistrationView()
    {
        InitializeComponent();
        // AutoWireViewModel sets the view model during InitializeComponent.
        viewModel = BindingContext as NonMemberChildRegistrationViewModel;
        viewModel.ValidationErrorAction = BackScroll;
        viewModel.OnLooseFocusFromInputViews = LooseFocusFromInputViews;
        viewModel.OnScrollViewUpdate = () => InputScrollView.InvalidateMeasure();
    }

    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        LooseFocusFromInputViews();
        viewModel.BackPage();
    }

    /// <summary>
    /// 入力エラーのとき先頭へ戻る
    /// </summary>
    private void BackScroll()
    {
        InputScrollView.ScrollToAsync(InputScrollView, ScrollToPosition.Start, true);
    }

    /// <summary>
    /// 郵便番号が入力されるたびに検証し、桁がそろえば住所を引く
    /// </summary>
    private void ZipCodeEntry_TextChanged(object sender, TextChangedEventArgs e)
    {
        viewModel.ValidateZipCodeCommand.Execute(null);
    }

    private void LastNameEntry_Unfocused(object sender, FocusEventArgs e)
    {
        viewModel.LastNameEntryUnfocusedCommand.Execute(null);
    }

    private void FirstNameEntry_Unfocused(object sender, FocusEventArgs e)
    {
        viewModel.FirstNameEntryUnfocusedCommand.Execute(null);
    }

    private void LastNameKanaEntry_Unfocused(object sender, FocusEventArgs e)
    {
        viewModel.LastNameKanaEntryUnfocusedCommand.Execute(null);
    }

    private void FirstNameKanaEntry_Unfocused(object sender, FocusEventArgs e)
    {
        viewModel.FirstNameKanaEntryUnfocusedCommand.Execute(null);
    }

    /// <summary>
    /// 入力欄のフォーカスを外す
    /// </summary>
    public void LooseFocusFromInputViews()
    {
        ControlUtils.LooseFocusFromInputView(LastNameEntry);
        ControlUtils.LooseFocusFromInputView(FirstNameEntry);
        ControlUtils.LooseFocusFromInputView(LastNameKanaEntry);
        ControlUtils.LooseFocusFromInputView(FirstNameKanaEntry);
        ControlUtils.LooseFocusFromInputView(ZipCodeEntry);
        ControlUtils.LooseFocusFromInputView(InputAddressEntry);
    }
}
