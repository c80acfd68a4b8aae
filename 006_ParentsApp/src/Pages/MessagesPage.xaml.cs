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
    public partial class MessagesPage : ContentPage
    {
        ObservableCollection<Messages_Details> DataList = new ObservableCollection<Messages_Details>();
        DataService ds = new DataService();
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel()
        {
            ToDate = clsGeneral.TodayCustmDate,
            FromDate = clsGeneral.TodayCustmDate
        };
        public MessagesPage()
        {
            InitializeComponent();
            GetData(SearchModel);
        }
        private async System.Threading.Tasks.Task GetData(ParentGetDataRequestModel requestModel)
        {
            DataList.Clear();
            var result = await ds.GetMessages(requestModel);
            if (result.Status == RespondStatus.success)
            {
                DataList = JsonConvert.DeserializeObject<ObservableCollection<Messages_Details>>(Convert.ToString(result.ObjectData));
            }
            ListControl.ItemsSource = DataList;
            ListControl.IsRefreshing = false;
            LblCount.Text = "عدد نتيجة البحث " + DataList.Count.ToString();
        }
        private async void ListControl_Refreshing(object sender, EventArgs e)
        {
            await GetData(SearchModel);
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            SearchPage searchPage = new SearchPage(SearchModel, "messages");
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
