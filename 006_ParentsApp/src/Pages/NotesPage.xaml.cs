/*
 * Lists notes for a date range and shows how many were found. The `SearchModel` field holds the
 * current criteria and is shared by all loads. Loading starts in the constructor and runs again on
 * pull-to-refresh and whenever the search page raises its `Search` event with new criteria.
 * Tapping a note opens its detail page.
 */
using RenvaTo.Prirovo.Models;
using Newtonsoft.Json;
using ParentsApp.Models;
using ParentsApp.Pages.notes;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotesPage : ContentPage
    {
        private ObservableCollection<ParentsApp.Models.Notes> DataList = new ObservableCollection<ParentsApp.Models.Notes>();
        private DataService ds = new DataService();
        /// <summary>
        /// Both bounds start at the same value, `clsGeneral.TodayCustmDate`.
        /// </summary>
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel { ToDate = clsGeneral.TodayCustmDate, FromDate = clsGeneral.TodayCustmDate };
        public NotesPage()
        {
            InitializeComponent();
            // A constructor cannot await, so loading finishes after the page is built.
            GetData(SearchModel);
        }
        private async Task GetData(ParentGetDataRequestModel requestModel)
        {
            DataList.Clear();
            var result = await ds.GetParentNotes(requestModel);
            if (result.Status == RespondStatus.success)
            {
                // On success the whole collection is replaced, so `ItemsSource` must be reassigned
                // afterward. On failure the cleared list stays and the count shows 0.
                DataList = JsonConvert.DeserializeObject<ObservableCollection<ParentsApp.Models.Notes>>(Convert.ToString(result.ObjectData));
            }
            ListControl.ItemsSource = DataList;
            // Stops the pull-to-refresh indicator.
            ListControl.IsRefreshing = false;
            LblCount.Text = "عدد نتيجة البحث " + DataList.Count.ToString();
        }
        private async void ListControl_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // don't do anything if we just de-selected the row.
            if (e.Item == null) return;
            ParentsApp.Models.Notes lesson = e.Item as ParentsApp.Models.Notes;
            if (lesson != null)
            {
                await Shell.Current.Navigation.PushAsync(new ViewNotesPage(lesson));
            }
        }
        private async void ListControl_Refreshing(object sender, EventArgs e)
        {
            await GetData(SearchModel);
        }
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            SearchPage searchPage = new SearchPage(SearchModel, "notes");
            searchPage.Search += Page_Search;
            await Shell.Current.Navigation.PushAsync(searchPage);
        }
        private async void Page_Search(object sender, ParentGetDataRequestModel e)
        {
            // Later refreshes reuse these criteria.
            SearchModel = e;
            await GetData(SearchModel);
        }
    }
}
