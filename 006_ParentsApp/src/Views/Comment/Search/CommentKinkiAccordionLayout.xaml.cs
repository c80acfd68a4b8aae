/*
 * Accordion view that makes its grandparent view remeasure whenever an expander opens or closes.
 */
using CommunityToolkit.Maui.Core;
#pragma warning disable CA1416

namespace ParentsApp.Views.Comment.Search;

public partial class CommentKinkiAccordionLayout : ContentView
{

	public CommentKinkiAccordionLayout()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Does nothing without a grandparent that is an IView.
    /// </summary>
    private void Expander_ExpandedChanged(object sender, ExpandedChangedEventArgs e) => (Parent?.Parent as IView)?.InvalidateMeasure();
}
