/*
 * Content view whose constructor builds its compiled XAML layout through InitializeComponent.
 */
namespace ParentsApp.Views.Templates;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MyFavoriteLayoutTemplate : ContentView
{
	public MyFavoriteLayoutTemplate()
	{
		InitializeComponent();
	}
}
