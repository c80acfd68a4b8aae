namespace ParentsApp.Views.Comment;

/// <summary>
/// コメントのモーダルシート。出来事/アドバイス表示では件数と先頭のコメントを、一覧表示ではコメント一覧を表示する。
/// 並び順・絞り込み・閉じるのタップは重ねて置く CommentGestureRecognizer が受ける
/// </summary>
public partial class CommentBottomModal : Border
{
    public CommentBottomModal()
    {
        InitializeComponent();
    }

    /// <summary>
    /// シートの大きさを設定する。sectionHeight は出来事/アドバイス表示の高さで、一覧表示では 0 を渡す
    /// </summary>
    public void SetModalSize(int sectionHeight, int modalHeight, int modalWidth)
    {
        CommentModalGrid.HeightRequest = modalHeight;
        CommentModalGrid.WidthRequest = modalWidth;
        CommentSectionLayout.HeightRequest = sectionHeight;
    }
}
