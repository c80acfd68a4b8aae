/*
 * Code-behind for a MAUI page that reads its view model from the XAML binding context and forwards
 * the back button to it. A tap on the background clears focus from the two email inputs. A button
 * click clears a toolbar flag for ten seconds.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class EmailCreateView : ContentPage
{
    private EmailCreateViewModel viewModel;

    private bool _toolbarEnabled = true;

    public EmailCreateView()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which sets BindingContext; the result is null when the
        // context isn't an EmailCreateViewModel.
        viewModel = this.BindingContext as EmailCreateViewModel;
    }

    async void OnButtonClicked(object sender, EventArgs e)
    {
        _toolbarEnabled = false;
        // ChangeCanExecute makes each toolbar command re-query whether it can run.
        foreach (ToolbarItem item in ToolbarItems)
        {
            ((Command)item.Command).ChangeCanExecute();
        }

        await Task.Delay(10000);
        _toolbarEnabled = true;
        foreach (ToolbarItem item in ToolbarItems)
        {
            ((Command)item.Command).ChangeCanExecute();
        }
    }

    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        viewModel.BackPage();
    }

    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(Email);
        ControlUtils.LooseFocusFromInputView(EmailConfirm);
    }
}
