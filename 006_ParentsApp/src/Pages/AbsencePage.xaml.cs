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
    public partial class AbsencePage : ContentPage
    {
        ObservableCollection<Absence> DataList = new ObservableCollection<Absence>();
        DataService ds = new DataService();
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel()
        {
            ToDate = clsGeneral.TodayCustmDate,
            FromDate = clsGeneral.TodayCustmDate
        };
        public AbsencePage()
        {
            InitializeComponent();
            GetData(SearchModel);
        }
        private async System.Threading.Tasks.Task GetData(ParentGetDataRequestModel requestModel)
        {
            DataList.Clear();
            var result = await ds.GetParentAbsence(requestModel);
            if (result.Status == RespondStatus.success)
            {
                DataList = JsonConvert.DeserializeObject<ObservableCollection<Absence>>(Convert.ToString(result.ObjectData));
            }
            ListControl.ItemsSource = DataList;
            ListControl.IsRefreshing = false;
            LblCount.Text = "عدد نتيجة البحث " + DataList.Count.ToString();
        }
        private async void ListControl_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Absence item = e.Item as Absence;
            if (item != null)
            {
                await Shell.Current.Navigation.PushAsync(new ViewAbsencePage(item));
            }
        }

        private async void ListControl_Refreshing(object sender, EventArgs e)
        {
            await GetData(SearchModel);
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            SearchPage searchPage = new SearchPage(SearchModel, "absence");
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
