/*
 * Hosts an accordion whose expander, when opened or closed, asks the view two levels up to measure
 * its size again.
 */
namespace ParentsApp.Views.Comment.Search;

using CommunityToolkit.Maui.Core;

public partial class CommentKantoAccordionLayout : ContentView
{
    public CommentKantoAccordionLayout()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// If the parent or grandparent is null or isn't an IView, the null-conditional chain skips the
    /// re-measure without error.
    /// </summary>
    private void Expander_ExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
        (this.Parent?.Parent as IView)?.InvalidateMeasure();
    }
}
