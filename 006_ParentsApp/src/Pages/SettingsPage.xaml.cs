/*
 * Shows and changes the calendar type, kept as "h" for Hijri or "g" for Gregorian. Each time the
 * page appears, the label is set from the stored setting. A tap opens an action sheet and writes
 * the choice to both the stored setting and clsGeneral.DateType.
 */
using Plugin.Settings;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // ToLower makes "H" count too. Any other stored value shows as Gregorian.
            if (POSApp.Helpers.Settings.DateType.ToLower() == "h")
                LblDateType.Text = "هجري";
            else
                LblDateType.Text = "ميلادي";
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            string type;
            type = await DisplayActionSheet("نوع التقويم المستخدم", "الغاء", null, "هجري", "ميلادي");
            // Cancelling or dismissing the sheet matches neither branch, so nothing changes.
            if (type == "هجري")
            {
                POSApp.Helpers.Settings.DateType = clsGeneral.DateType = "h";
                LblDateType.Text = "هجري";
            }
            else if (type == "ميلادي")
            {
                POSApp.Helpers.Settings.DateType = clsGeneral.DateType = "g";
                LblDateType.Text = "ميلادي";
            }
        }
    }
}
