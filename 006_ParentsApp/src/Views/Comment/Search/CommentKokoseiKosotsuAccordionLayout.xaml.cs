/*
 * A XAML accordion view that, whenever its expander toggles, asks the view two levels up to
 * re-measure its size.
 */
namespace ParentsApp.Views.Comment.Search;

public partial class CommentKokoseiKosotsuAccordionLayout : ContentView
{
	public CommentKokoseiKosotsuAccordionLayout()
	{
		InitializeComponent();
	}
    /// <summary>
    /// Nothing happens if either parent is missing or the grandparent is not an IView.
    /// </summary>
    private void Expander_ExpandedChanged(object sender, CommunityToolkit.Maui.Core.ExpandedChangedEventArgs e)
    {
        (Parent?.Parent as IView)?.InvalidateMeasure();
    }
}
