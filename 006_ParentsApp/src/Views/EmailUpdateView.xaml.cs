/*
 * Code-behind for the email update page: a button click locks the toolbar for ten seconds, the
 * back button defers to the view model, and tapping the container clears focus from both email
 * fields.
 */
using ParentsApp.Behaviors;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.ViewModels;
using System;

namespace ParentsApp.Views
{
    public partial class EmailUpdateView
    {
        private EmailUpdateViewModel viewModel;

        private bool _toolbarEnabled=true;
        public EmailUpdateView()
        {
            InitializeComponent();
            // The view model is taken from the BindingContext set during InitializeComponent, and
            // is null if that context is another type.
            viewModel = BindingContext as EmailUpdateViewModel;
        }

        private async void OnButtonClicked(object sender, EventArgs e)
        {
            _toolbarEnabled=false;
            foreach(var item in ToolbarItems)
            {
                ((Command)item.Command).ChangeCanExecute();
            }
            // Each ChangeCanExecute makes its toolbar command re-check whether it can run, once
            // after locking and again after the ten-second wait.
            await Task.Delay(10000);
            _toolbarEnabled = true;
            foreach (var item in ToolbarItems)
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
}
