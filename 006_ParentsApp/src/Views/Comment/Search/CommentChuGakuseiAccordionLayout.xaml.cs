/*
 * Content view whose expander toggle makes its grandparent remeasure, so the surrounding layout
 * fits the new size.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Xaml;

namespace ParentsApp.Views.Comment.Search;

public partial class CommentChuGakuseiAccordionLayout : ContentView
{
	public CommentChuGakuseiAccordionLayout()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Does nothing when either parent is missing or the grandparent is not an IView.
	/// </summary>
	private void Expander_ExpandedChanged(object sender, ExpandedChangedEventArgs e)
	{
		(Parent?.Parent as IView)?.InvalidateMeasure();
	}
}
