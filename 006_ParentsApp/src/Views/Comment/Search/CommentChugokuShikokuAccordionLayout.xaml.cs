/*
 * Hosts an accordion whose expander toggling makes its grandparent view re-measure, so surrounding
 * layout adapts.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;

namespace ParentsApp.Views.Comment.Search;

public partial class CommentChugokuShikokuAccordionLayout : ContentView
{
    public CommentChugokuShikokuAccordionLayout()
    {
        InitializeComponent();
    }
    private void Expander_ExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
        // A missing parent or a non-IView grandparent yields null, skipping re-measurement.
        var contentView = Parent?.Parent as IView;
        contentView?.InvalidateMeasure();
    }
}
