/*
 * Sends both the hardware back button and an on-page image button to the view model's
 * BackPageAsync instead of default navigation.
 */
using System;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Views;
using ParentsApp.Controls;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views
{
    public partial class AccountTermView : ContentPage
    {
        AccountTermViewModel viewModel;
        public AccountTermView()
        {
            InitializeComponent();
            // The binding context is read after InitializeComponent; if it is another type,
            // viewModel stays null.
            viewModel = BindingContext as AccountTermViewModel;
        }
        protected override bool OnBackButtonPressed()
        {
            // Not awaited because this override must return synchronously; returning true cancels
            // the platform's own back navigation.
            _ = viewModel?.BackPageAsync();
            return true;
        }

        private async void ImageButton_Clicked(object sender, EventArgs e)
        {
            await viewModel?.BackPageAsync();
        }
    }
}
