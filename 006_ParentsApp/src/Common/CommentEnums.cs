namespace ParentsApp.Common;

/// <summary>
/// コメントモーダル表示ステータス
/// </summary>
public enum CommentModalDisplayStatusEnum
{
	/// <summary>
	/// 閉じる
	/// </summary>
	Close = 0,

	/// <summary>
	/// セクションを開く
	/// </summary>
	OpenSection = 1,

	/// <summary>
	/// リストを開く
	/// </summary>
	OpenList = 2,

	/// <summary>
	/// 投稿を開く
	/// </summary>
	OpenCommentPost = 3,

	/// <summary>
	/// ソートを開く
	/// </summary>
	OpenCommentSort = 4
}

/// <summary>
/// コメント検索種別
/// </summary>
public enum CommentSearchTypeEnum
{
	/// <summary>
	/// 記事コメント
	/// </summary>
	CommentList = 0,

	/// <summary>
	/// マイ記事コメント
	/// </summary>
	MyArticle = 1,
}

/// <summary>
/// コメントソートステータス
/// </summary>
public enum CommentSortStatusEnum
{
	/// <summary>
	/// いいね数
	/// </summary>
	LikeCount = 0,

	/// <summary>
	/// 新着コメント
	/// </summary>
	NewComment = 1
}

/// <summary>
/// コメント違反通報理由
/// </summary>
public enum CommentViolationReasonEnum
{
	/// <summary>
	/// 誹謗中傷
	/// </summary>
	FalseAccusation = 1,
	/// <summary>
	/// 宣伝・広告
	/// </summary>
	Commercial = 2,
	/// <summary>
	/// 公序良俗に反する
	/// </summary>
	PublicMorals = 3,
	/// <summary>
	/// その他
	/// </summary>
	Others = 9
}
