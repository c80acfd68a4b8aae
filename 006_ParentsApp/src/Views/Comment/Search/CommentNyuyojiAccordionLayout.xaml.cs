/*
 * Accordion view whose expander handler asks the grandparent view to remeasure whenever an
 * expander opens or closes.
 */
using CommunityToolkit.Maui.Views;

using ParentsApp.Controls;

namespace ParentsApp.Views.Comment.Search;

public partial class CommentNyuyojiAccordionLayout : ContentView
{
    public CommentNyuyojiAccordionLayout()
    {
        InitializeComponent();
    }
    private void Expander_ExpandedChanged(object sender, CommunityToolkit.Maui.Core.ExpandedChangedEventArgs e)
    {
        ((Parent?.Parent ?? null) as IView)?.InvalidateMeasure();
    }
}
