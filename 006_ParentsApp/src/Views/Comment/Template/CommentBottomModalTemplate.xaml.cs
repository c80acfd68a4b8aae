/*
 * Backs a MAUI content view whose constructor builds the layout declared in its XAML.
 */
using Microsoft.Maui.Layouts;

namespace ParentsApp.Views.Comment.Template;

public partial class CommentBottomModalTemplate : ContentView
{
	public CommentBottomModalTemplate()
	{
		InitializeComponent();
	}
}
