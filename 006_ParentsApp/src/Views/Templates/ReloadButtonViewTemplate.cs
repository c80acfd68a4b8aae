/*
 * Code-behind for a MAUI content view whose layout is declared in XAML.
 */
namespace ParentsApp.Views.Templates;

public partial class ReloadButtonViewTemplate : global::Microsoft.Maui.Controls.ContentView
{
	/// <summary>
	/// InitializeComponent builds the XAML-declared elements, so it must run first.
	/// </summary>
	public ReloadButtonViewTemplate() { InitializeComponent(); }
}
