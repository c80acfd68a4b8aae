/*
 * Content page code-behind; constructing it loads the XAML-declared page content.
 */
namespace ParentsApp
{
    public partial class MainPage : ContentPage
    {
        
        
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
