/*
 * Shows the given attachments in a carousel defined in XAML, one item per list entry.
 */
using ParentsApp.Models;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.news
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoGalaryPage : ContentPage
    {
        public PhotoGalaryPage(List<Attachments> Attachments )
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates CarouselViewImages from the XAML.
            CarouselViewImages.ItemsSource = Attachments;
        }
    }
}
