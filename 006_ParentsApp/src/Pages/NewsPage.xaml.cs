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
    public partial class NewsPage : ContentPage
    {
        ObservableCollection<NewsModel> DataList = new ObservableCollection<NewsModel>();
        DataService ds = new DataService();
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel()
        {
            ToDate = clsGeneral.TodayCustmDate,
            FromDate = clsGeneral.TodayCustmDate
        };
        public NewsPage()
        {
            InitializeComponent();
            GetData(SearchModel);
        }
        private async System.Threading.Tasks.Task GetData(ParentGetDataRequestModel requestModel)
        {
            DataList.Clear();
            var result = await ds.GetParentNews(requestModel);
            if (result.Status == RespondStatus.success)
            {
                DataList = JsonConvert.DeserializeObject<ObservableCollection<NewsModel>>(Convert.ToString(result.ObjectData));
            }
            ListControl.ItemsSource = DataList;
            ListControl.IsRefreshing = false;
            LblCount.Text = "عدد نتيجة البحث " + DataList.Count.ToString();
        }
        private async void ListControl_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            NewsModel item = e.Item as NewsModel;
            if (item != null)
            {
                await Shell.Current.Navigation.PushAsync(new news.ViewNewsPage(item));
            }
        }

        private async void ListControl_Refreshing(object sender, EventArgs e)
        {
            await GetData(SearchModel);
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            SearchPage searchPage = new SearchPage(SearchModel, "news");
            searchPage.Search += Page_Search;
            await Shell.Current.Navigation.PushAsync(searchPage);
        }

        private async void Page_Search(object sender, ParentGetDataRequestModel e)
        {
            SearchModel = e;
            await GetData(SearchModel);
        }
    }
}
