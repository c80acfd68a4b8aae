/*
 * Loads the parent's behavior records from DataService and shows them in a list with a result
 * count. The filter's date range starts at today. The constructor starts the first load without
 * awaiting it. Pull-to-refresh reloads with the current filter, and the toolbar opens a SearchPage
 * whose Search event replaces the filter and reloads. Tapping an item opens its detail page.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using RenvaTo.Prirovo.Models;
using Newtonsoft.Json;
using ParentsApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BehaviorPage : ContentPage
    {
        ObservableCollection<ParentsApp.Models.Behavior> DataList = new ObservableCollection<ParentsApp.Models.Behavior>();

        DataService ds = new DataService();
        /// <summary>
        /// Both dates start at clsGeneral.TodayCustmDate, so the first load covers a single day
        /// until a search replaces SearchModel.
        /// </summary>
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel { ToDate = clsGeneral.TodayCustmDate, FromDate = clsGeneral.TodayCustmDate };
        public BehaviorPage()
        {
            InitializeComponent();
            GetData(SearchModel);
        }

        async Task GetData(ParentGetDataRequestModel requestModel)
        {
            
            DataList.Clear();
            Response response = await ds.GetParentBehavior(requestModel);
            if (response.Status == RespondStatus.success)
            {
                // On a failed response DataList stays the cleared collection, so the list shows
                // empty and the count reads zero.
                DataList = JsonConvert.DeserializeObject<ObservableCollection<ParentsApp.Models.Behavior>>(Convert.ToString(response.ObjectData));
            }
            ListControl.ItemsSource = DataList;
            // Stops the pull-to-refresh spinner.
            ListControl.IsRefreshing = false;
            LblCount.Text = "عدد نتيجة البحث " + DataList.Count.ToString();
        }
        async void ListControl_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var itemSelected = (e.Item as ParentsApp.Models.Behavior);
            if (itemSelected != null)
                await Shell.Current.Navigation.PushAsync(new Behavior.ViewBehaviorPage(itemSelected));
        }

        async void ListControl_Refreshing(object sender, EventArgs e)
        {
            await GetData(SearchModel);
        }

        async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            SearchPage searchPage = new SearchPage(SearchModel, "behavior");
            searchPage.Search += Page_Search;
            await Shell.Current.Navigation.PushAsync(searchPage);
        }
        async void Page_Search(object sender, ParentGetDataRequestModel e)
        {
            // Keeping the new filter means later refreshes and the next SearchPage reuse it.
            SearchModel = e;

            await GetData(SearchModel);
        }
    }
}
