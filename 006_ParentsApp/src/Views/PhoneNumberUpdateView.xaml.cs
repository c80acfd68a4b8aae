/*
 * Code-behind for a phone-number update page that reads its view model from the binding context,
 * pauses toolbar commands for ten seconds after a button click, and passes back navigation to the
 * view model.
 */
using ParentsApp.Common;
using ParentsApp.ViewModels;
using ParentsApp.Controls;

namespace ParentsApp.Views;

public partial class PhoneNumberUpdateView : ContentPage
{
    private PhoneNumberUpdateViewModel viewModel;

    public PhoneNumberUpdateView()
    {
        InitializeComponent();
        // Runs after InitializeComponent so a context set by the XAML is present; any other type
        // leaves viewModel null.
        this.viewModel = BindingContext as PhoneNumberUpdateViewModel;
    }

    private bool _toolbarEnabled = true;
	private async void OnButtonClicked(object sender, EventArgs e)
	{
        // Clearing the flag and calling ChangeCanExecute on each toolbar command makes them
        // re-check whether they can run, then the flag is restored after the delay.
        this._toolbarEnabled = false;
        foreach (var item in this.ToolbarItems)
        {
            (item.Command as Command).ChangeCanExecute();
        }

        await Task.Delay(10000);
        
        this._toolbarEnabled = true;
        foreach (var item in this.ToolbarItems)
        {
            (item.Command as Command).ChangeCanExecute();
        }
    }

    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        this.viewModel.BackPage();
    }

    // 入力フィールド以外がタップした時フォーカスを外す
    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(PhoneNumber);
        ControlUtils.LooseFocusFromInputView(PhoneNumberConfirm);
    }
}
