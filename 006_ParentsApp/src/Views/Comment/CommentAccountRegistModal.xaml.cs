/*
 * Code-behind for a Border-derived modal that loads its XAML layout when constructed.
 */
namespace ParentsApp.Views.Comment;

public partial class CommentAccountRegistModal : Border
{
	public CommentAccountRegistModal()
	{
		// Named XAML elements stay null until this call builds them.
		InitializeComponent();
	}

	// コメントモーダル単体のViewにジェスチャーを入れないとVCにジェスチャーが伝播する
	void DummyGestureEvent(System.Object sender, Microsoft.Maui.Controls.TappedEventArgs e)
	{
	}
}
