using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class PrintItemsView : ContentPage, IPrintItemsRefreshHelper
{
	/// <summary>
	/// Implements IPrintItemsRefreshHelper so other parts can trigger a list refresh.
	/// </summary>
	public PrintItemsView()
	{
		// Must run first so XAML-defined controls exist before use.
		InitializeComponent();
	}
}
