/*
 * Displays one absence record by making the Absence passed to the constructor the page's binding
 * context.
 */
using ParentsApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewAbsencePage : ContentPage
    {
        public ViewAbsencePage(Absence absence)
        {
            InitializeComponent();
            // The binding paths in this page's XAML resolve against this Absence's properties.
            BindingContext = absence;
        }
    }
}
