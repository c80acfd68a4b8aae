/*
 * Code-behind for a Border-based modal whose layout is defined in XAML.
 */
namespace ParentsApp.Views.Comment;

using CommunityToolkit.Maui.Views;


/// <summary>
/// コメント削除モーダルコンポーネント
/// </summary>
public partial class CommentDeleteModal : Border
{
    public CommentDeleteModal()
	{
		// Loads the paired XAML, so named child elements exist only after this call.
		InitializeComponent();
	}
}
