
/*
 * Code-behind for a reusable content view whose layout is defined in its XAML markup.
 */
namespace ParentsApp.Views.PrintSearch.Templates;

public partial class PrintSearchHistoriesTemplate:ContentView
{
	public PrintSearchHistoriesTemplate()
	{
		// Builds the child controls declared in the XAML; without this the view stays empty.
		InitializeComponent();
	}
}
