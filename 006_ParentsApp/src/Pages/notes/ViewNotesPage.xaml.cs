using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.notes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewNotesPage : ContentPage
    {
        /// <summary>
        /// Shows one note; every row in the XAML binds to a property of the passed object.
        /// </summary>
        public ViewNotesPage(ParentsApp.Models.Notes notes)
        {
            InitializeComponent();
            BindingContext = notes;
        }
    }
}
