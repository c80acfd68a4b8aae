/*
 * Hosts a XAML accordion section that re-lays out its surrounding view whenever an expander opens
 * or closes.
 */
namespace ParentsApp.Views.Comment.Search;

public partial class CommentHokurikuKoshinetsuAccordionLayout : ContentView
{
    public CommentHokurikuKoshinetsuAccordionLayout()
    {
        InitializeComponent();
    }
    void Expander_ExpandedChanged(object sender, CommunityToolkit.Maui.Core.ExpandedChangedEventArgs e)
    {
        (Parent?.Parent as IView)?.InvalidateMeasure();
    }
}
