using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// よく使うタグの削除画面
/// </summary>
public partial class PrintTagDeleteView : ContentPage
{
    public PrintTagDeleteView()
    {
        InitializeComponent();
    }

    protected override bool OnBackButtonPressed()
    {
        (BindingContext as PrintTagDeleteViewModel)?.CloseViewCommand.Execute();
        // Closing is left to the view model.
        return true;
    }
}
