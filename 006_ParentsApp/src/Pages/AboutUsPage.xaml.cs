/*
 * Builds an About page whose three tap handlers each pass a link to the system launcher, opening
 * it outside the app; two links are read from clsGeneral.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutUsPage : ContentPage
    {
        public AboutUsPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Event handlers must return void, so these are async void; awaiting keeps the page
        /// responsive while the link opens.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Launcher.OpenAsync("http://vendor.example/");
        }
        private async void Parent_Tapped(object sender, EventArgs e)
        {
            await Launcher.OpenAsync(clsGeneral.ParentAPPUrl);
        }
        private async void School_Tapped(object sender, EventArgs e)
        {
            await Launcher.OpenAsync(clsGeneral.SchoolAPPUrl);
        }
    }
}
