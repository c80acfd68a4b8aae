/*
 * Code-behind for a content view whose expander, when toggled, makes the element two levels up
 * re-measure its layout.
 */
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace ParentsApp.Views.Comment.Search;

public partial class CommentTokaiAccordionLayout : ContentView
{
    public CommentTokaiAccordionLayout()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Invalidates the grandparent's measure so the layout is recalculated; a missing or non-IView
    /// ancestor leaves nothing invalidated.
    /// </summary>
    private void Expander_ExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
        (this.Parent?.Parent as IView)?.InvalidateMeasure();
    }
}
