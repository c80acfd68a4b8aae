/*
 * Loads the parent's homework list from DataService for a date range that starts as today only,
 * and shows it in ListControl with a result count. Pull-to-refresh reloads with the current
 * criteria. The toolbar search page raises Search, which replaces those criteria and reloads.
 * Tapping an item opens its detail page.
 */
using RenvaTo.Prirovo.Models;

using Newtonsoft.Json;

using ParentsApp.Models;
using ParentsApp.Pages.homework;

using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeWorkPage : ContentPage
    {
        /// <summary>
        /// Replaced by a new deserialized instance on success, so ItemsSource must be reassigned
        /// after each load.
        /// </summary>
        private ObservableCollection<Homework> DataList = new ObservableCollection<Homework>();
        private DataService ds = new DataService();
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel()
        {
            ToDate = clsGeneral.TodayCustmDate,
            FromDate = clsGeneral.TodayCustmDate
        };

        public HomeWorkPage()
        {
            InitializeComponent();
            // Not awaited, so the page shows before the results arrive.
            GetData(SearchModel);
        }

        private async Task GetData(ParentGetDataRequestModel requestModel)
        {
            DataList.Clear();

            Response data = await ds.GetParentHomework(requestModel);

            // On a non-success status the list stays cleared, so the count shows 0.
            if (data.Status == RespondStatus.success)
            {
                DataList = JsonConvert.DeserializeObject<ObservableCollection<ParentsApp.Models.Homework>>(Convert.ToString(data.ObjectData));
            }

            ListControl.ItemsSource = DataList;
            ListControl.IsRefreshing = false;
            LblCount.Text = "عدد نتيجة البحث " + DataList.Count;
        }

        private async void ListControl_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is Homework Item)
            {
                await Shell.Current.Navigation.PushAsync(new ViewHomeworkPage(Item));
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
                // GetData's final lines were skipped, so the refresh spinner is stopped here
                // instead.
                ListControl.IsRefreshing = false;
            }
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            SearchPage SearchForm = new SearchPage(SearchModel, "homework");
            // Each toolbar click creates a new SearchPage and subscribes to it.
            SearchForm.Search += Page_Search;
            await Shell.Current.Navigation.PushAsync(SearchForm);
        }


        private async void Page_Search(object sender, ParentGetDataRequestModel e)
        {
            // Stored so later pull-to-refresh calls reuse the new criteria.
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
