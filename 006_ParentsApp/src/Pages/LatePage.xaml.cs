/*
 * Shows a list of late records loaded from a data service, filtered by a from/to date pair. The
 * constructor starts the first load. Pull-to-refresh reloads with the current filter. The toolbar
 * opens a search page whose Search event replaces that filter and reloads. Tapping an item pushes
 * a detail page for that record.
 */
using RenvaTo.Prirovo.Models;
using Newtonsoft.Json;
using ParentsApp.Models;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LatePage : ContentPage
    {
        ObservableCollection<Late> DataList = new ObservableCollection<Late>();
        DataService ds = new DataService();
        /// <summary>
        /// Both bounds start as the same clsGeneral.TodayCustmDate value.
        /// </summary>
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel()
        {
            ToDate = clsGeneral.TodayCustmDate,
            FromDate = clsGeneral.TodayCustmDate
        };
        public LatePage()
        {
            InitializeComponent();
            // Not awaited, so the list fills in after the constructor has returned.
            GetData(SearchModel);
        }
        private async System.Threading.Tasks.Task GetData(ParentGetDataRequestModel requestModel)
        {
            DataList.Clear();
            var result = await ds.GetParentLate(requestModel);
            if (result.Status == RespondStatus.success)
            {
                // Replaces the collection instance rather than filling it, which is why
                // ItemsSource is reassigned below; on a non-success status DataList stays the
                // cleared, empty collection and the count reads 0.
                DataList = JsonConvert.DeserializeObject<ObservableCollection<Late>>(Convert.ToString(result.ObjectData));
            }
            ListControl.ItemsSource = DataList;
            // Stops the refresh indicator for both the refresh and search paths.
            ListControl.IsRefreshing = false;
            LblCount.Text = "عدد نتيجة البحث " + DataList.Count.ToString();
        }
        private async void ListControl_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Late item = e.Item as Late;
            if (item != null)
            {
                
                await Shell.Current.Navigation.PushAsync(new late.ViewLatePage(item));
            }
        }

        private async void ListControl_Refreshing(object sender, EventArgs e)
        {
            try
            {
                await GetData(SearchModel);
            }
            catch (Exception)
            {
                // Without this, a failed load would leave the refresh indicator spinning.
                ListControl.IsRefreshing = false;
            }
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            SearchPage searchPage = new SearchPage(SearchModel ,"late");
            searchPage.Search += Page_Search;
            await Shell.Current.Navigation.PushAsync(searchPage);
        }

        private async void Page_Search(object sender, ParentGetDataRequestModel e)
        {
            // Kept so later pull-to-refresh calls reuse the chosen filter.
            SearchModel = e;
            try
            {
                await GetData(SearchModel);
            }
            catch (Exception)
            {
                ListControl.IsRefreshing = false;
            }
        }
    }
}
