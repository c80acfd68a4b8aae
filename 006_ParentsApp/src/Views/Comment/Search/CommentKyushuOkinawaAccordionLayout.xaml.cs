/*
 * Content view whose expander-change handler asks an ancestor layout to re-measure, so the layout
 * can adjust to the new size.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;

namespace ParentsApp.Views.Comment.Search;

public partial class CommentKyushuOkinawaAccordionLayout : ContentView
{
    public CommentKyushuOkinawaAccordionLayout()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Invalidates the grandparent rather than the direct parent, and does nothing if either one is
    /// missing or is not an IView.
    /// </summary>
    private void Expander_ExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
        (Parent?.Parent as IView)?.InvalidateMeasure();
    }
}
