/*
 * Shell code-behind whose constructor just loads the layout declared in XAML.
 */
namespace ParentsApp
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }
    }
}
