/*
 * Content view whose layout comes from its XAML, compiled at build time.
 */
namespace ParentsApp.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class WebViewHeader : ContentView
{
	public WebViewHeader()
	{
		// Builds the XAML-defined children; without this call the view stays empty.
		InitializeComponent();
	}
}
