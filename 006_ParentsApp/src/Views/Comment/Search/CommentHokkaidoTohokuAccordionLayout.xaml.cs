/*
 * Responds to an expander opening or closing by asking the view two levels up to remeasure, so the
 * surrounding layout resizes.
 */
using CommunityToolkit.Maui.Core;

namespace ParentsApp.Views.Comment.Search;

public partial class CommentHokkaidoTohokuAccordionLayout : ContentView
{
    public CommentHokkaidoTohokuAccordionLayout()
    {
        InitializeComponent();
    }

    private void Expander_ExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
        // If either parent is missing or is not a view, the cast gives null and nothing is
        // remeasured.
        var parent = (this.Parent?.Parent as IView);
        parent?.InvalidateMeasure();
    }
}
