/*
 * MAUI ContentView code-behind; construction only loads its paired XAML layout.
 */
using Microsoft.Maui.Controls.Shapes;

namespace ParentsApp.Views.Comment.Template;

public partial class CommentSortModalTemplate : ContentView
{
	public CommentSortModalTemplate()
	{
		// Must run first so XAML-declared elements exist before use.
		InitializeComponent();
	}
}
