/*
 * Shows one news item through data binding, lists its attachments when any exist, reports the view
 * to the data service when the page is built, and opens a gallery of the attachments on tap.
 */
using System;
using System.Threading.Tasks;
using ParentsApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.news
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewNewsPage : ContentPage
    {
        DataService ds = new DataService();
        public ViewNewsPage (NewsModel newsModel)
		{
			InitializeComponent ();            
            this.BindingContext = newsModel;
         
            // Check if the model has attachments. If it does, set the ItemsSource.
            if (newsModel.Attachments != null && newsModel.Attachments.Count > 0)
            {
                CollectionViewList.ItemsSource = newsModel.Attachments;
            }

            // Not awaited, so the constructor returns while the view update is still running; its
            // result is never used.
            UpdateNewsView(newsModel.UserID, newsModel.ID);

        }
        private async Task UpdateNewsView(int UserID, int ID)
        {
            var _Result = await ds.UpdateNewsView(UserID, ID);
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Reads the attachments back from the binding context set in the constructor.
            await Shell.Current.Navigation.PushAsync(new PhotoGalaryPage((this.BindingContext as NewsModel).Attachments));
        }
    }
}
