using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.Behavior
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewBehaviorPage : ContentPage
    {
        /// <summary>
        /// Shows one behavior record; every row in the XAML binds to a property of the passed
        /// object.
        /// </summary>
        public ViewBehaviorPage(ParentsApp.Models.Behavior behavior)
        {
            InitializeComponent();
            BindingContext = behavior;
        }
    }
}
