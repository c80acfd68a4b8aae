/*
 * On an expander's expanded-state change, asks the grandparent view to re-measure its layout.
 */
using CommunityToolkit.Maui.Core;

namespace ParentsApp.Views.Comment.Search;

public partial class CommentShoGakuseiAccordionLayout : ContentView
{
    public CommentShoGakuseiAccordionLayout()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Does nothing if either ancestor is missing or is not an IView.
    /// </summary>
    private void Expander_ExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
        (Parent?.Parent as IView)?.InvalidateMeasure();
    }
}
