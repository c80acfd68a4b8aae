using ParentsApp.Common;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// よく使うタグの編集画面
/// </summary>
public partial class PrintTagEditView : ContentPage
{
    private PrintTagEditViewModel viewModel;

    public PrintTagEditView()
    {
        InitializeComponent();

        // BindingContext is set by ViewModelLocator.AutoWireViewModel during InitializeComponent.
        viewModel = BindingContext as PrintTagEditViewModel;
        viewModel.LooseFocusTagNameEntry = () => ControlUtils.LooseFocusFromInputView(TagNameEntry);
    }

    protected override bool OnBackButtonPressed()
    {
        viewModel.CloseViewCommand.Execute();
        // Closing is left to the view model.
        return true;
    }
}
