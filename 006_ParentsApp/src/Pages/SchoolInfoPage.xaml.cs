/*
 * Loads one school's details for a user through DataService and binds the page to them. A
 * successful response's JSON becomes a SchoolInfo whose picture fills the logo image, and
 * pull-to-refresh reruns the same load.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SchoolInfoPage : ContentPage
    {
        int SchoolID;
        int UserID;
        SchoolInfo schoolInfo;

        DataService ds = new DataService();

        public SchoolInfoPage(int _UserID, int _SchoolID)
        {
            InitializeComponent();

            SchoolID = _SchoolID;
            UserID = _UserID;
            // Starts the first load without awaiting it, so the constructor returns before the
            // data arrives.
            GetSchoolInfo();
        }
        async void RefreshView_Refreshing(System.Object sender, System.EventArgs e)
        {
            await GetSchoolInfo();
        }

        async Task GetSchoolInfo()
        {
            Response c = await ds.GetSchoolInfo(UserID, SchoolID);
            // On any other status the page keeps whatever it was bound to before.
            if (c.Status == RespondStatus.success)
            {
                schoolInfo = JsonConvert.DeserializeObject<SchoolInfo>(Convert.ToString(c.ObjectData));

                if(schoolInfo != null && schoolInfo.SchoolPic != null)
                {
                    LogoImage.Source = Tools.LoadImage(schoolInfo.SchoolPic);
                }

                BindingContext = schoolInfo;
            }

            // Runs whatever the status, so the refresh spinner also stops after a failed load.
            RefreshView.IsRefreshing = false;        
        }
    }
}
