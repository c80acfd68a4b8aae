/*
 * Lets the user pick a date range and, for some record kinds, a type filter, then writes these
 * into the request model given by the caller and passes that model to the Search event before
 * closing the page. The constructor picks the type options from the kind string, and the click
 * handler reads the pickers and copies the chosen type into the model field for that kind.
 */
using RenvaTo.Prirovo.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPage : ContentPage
    {
        public event EventHandler<ParentGetDataRequestModel> Search;

        /// <summary>
        /// The constructor replaces this default instance with the caller's model, so the caller's
        /// own filter values are the starting point.
        /// </summary>
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel();
        /// <summary>
        /// Kept so the click handler writes the type choice to the field that matches the options
        /// the constructor loaded.
        /// </summary>
        string _Type = "";
        public SearchPage(ParentGetDataRequestModel _Search,string Type)
        {
            InitializeComponent();
            SearchModel = _Search;
            _Type = Type;
            Tools.FillDate(DayPickerTO, MonthPickerTo, YearPickerTo);
            Tools.FillDate(DayPicker, MonthPicker, YearPicker);

            if (Type == "absence")
            {
                TypePicker.ItemsSource = new string[] { "الكل", "يوم كامل", "حصة" };
            }
            if (Type == "late")
            {
                TypePicker.ItemsSource = new string[] { "الكل", "تأخر عن الطابور المدرسي", "تأخر عن حصة", "تأخر" };
            }
            if (Type == "late")
            {
                TypePicker.ItemsSource = new string[] { "الكل", "تأخر عن الطابور المدرسي", "تأخر عن حصة", "تأخر" };
            }
            if (Type == "behavior")
            {
                TypePicker.ItemsSource = new string[] { "الكل", "مخالفة", "ايجابية" };
            }
            if (Type == "notes")
            {
                TypePicker.ItemsSource = new string[] { "الكل", "إذن", "ملاحظة" };
                // Of all the kinds, only "notes" preselects the first entry. The others start with
                // no selection, so their type filter is skipped until the user picks one.
                TypePicker.SelectedIndex = 0;
            }
            if (Type == "homework")
            {
                // Kinds with no type filter hide the whole group, and their model type fields are
                // never set.
                TypeGroup.IsVisible = false;
            }
            if (Type == "news")
            {
                TypeGroup.IsVisible = false;
            }
            if (Type == "messages")
            {
                TypeGroup.IsVisible = false;
            }
        }

        private async void BtnSearch_Clicked(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing and the page stays open.
            if (Search != null)
            {


                SearchModel.FromDate = Tools.GetDate(DayPicker.SelectedItem.ToString(), MonthPicker.SelectedItem.ToString(), YearPicker.SelectedItem.ToString());
                SearchModel.ToDate = Tools.GetDate(DayPickerTO.SelectedItem.ToString(), MonthPickerTo.SelectedItem.ToString(), YearPickerTo.SelectedItem.ToString());
                // Index 0 is the first entry, which means no filter, and so is no selection (-1).
                // In either case the model's type field keeps the value it came in with.
                if (TypePicker.SelectedIndex > 0 && TypePicker.IsVisible)
                {
                    if (_Type == "absence")
                    {
                        SearchModel.Absence_Day_Type = TypePicker.SelectedItem.ToString();
                    }
                    if (_Type == "late")
                    {
                        SearchModel.LateDayType = TypePicker.SelectedItem.ToString();
                    }
                    if (_Type == "behavior")
                    {
                        SearchModel.BehaviorType = TypePicker.SelectedItem.ToString();
                    }
                    if (_Type == "notes")
                    {
                        SearchModel.NoteType = TypePicker.SelectedItem.ToString();
                    }
                }
                // The event is raised before the page is popped, so the handler runs while this
                // page is still on the navigation stack.
                Search(this, SearchModel);
                await Shell.Current.Navigation.PopAsync();
            }
        }
    }
}
