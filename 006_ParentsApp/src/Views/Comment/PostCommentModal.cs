/*
 * A bordered comment modal whose bottom-panel height callers set, and which removes focus from its
 * comment editor when its container is tapped.
 */
using System.CodeDom.Compiler;
using ParentsApp.Common;
namespace ParentsApp.Views.Comment;

public partial class PostCommentModal : Border
{
	public PostCommentModal()
	{
		InitializeComponent();
	}

	public void SetModalHeight(int postCommentHeight)
	{
		PostCommentBottomModal.HeightRequest = postCommentHeight;
	}

	private void Container_Tapped(object sender, TappedEventArgs e)
	{
		// Taps and outside callers share this one public focus path.
		LooseFocusFromInputView();
	}

	public void LooseFocusFromInputView()
	{
		ControlUtils.LooseFocusFromInputView(CommentEditor);
	}

    private void Switch_Toggled(object sender, ToggledEventArgs e)
    {
		// The as-cast yields null if the sender is not a Switch.
		ControlUtils.RedrawSwitchShadow(sender as Switch);
	}
}
