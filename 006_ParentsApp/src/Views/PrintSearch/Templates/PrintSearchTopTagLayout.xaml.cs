/*
 * Code-behind for a XAML content view that adds no logic beyond loading its markup.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace ParentsApp.Views.PrintSearch.Templates;

public partial class PrintSearchTopTagLayout : ContentView
{
	public PrintSearchTopTagLayout()
	{
		InitializeComponent();
	}
}
