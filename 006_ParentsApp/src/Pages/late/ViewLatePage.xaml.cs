/*
 * Displays one Late record on a page built from compiled XAML, whose controls bind to the record
 * passed to the constructor.
 */
using ParentsApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.late
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewLatePage : ContentPage
    {
        public ViewLatePage(Late late)
        {
            InitializeComponent();
            BindingContext = late;
        }
    }
}
