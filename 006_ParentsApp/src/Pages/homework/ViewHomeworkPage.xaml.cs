/*
 * Shows a single homework item by making it the binding source for this page's compiled XAML
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ParentsApp.Models;
using Newtonsoft.Json;

namespace ParentsApp.Pages.homework
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewHomeworkPage : ContentPage
    {
        public ViewHomeworkPage(Homework homework)
        {
            InitializeComponent();
            // Bindings declared in the XAML read their values from this homework object's
            // properties.
            BindingContext = homework;
        }
    }
}
