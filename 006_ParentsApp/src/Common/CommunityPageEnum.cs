namespace ParentsApp.Common;

/// <summary>
/// 掲示板ページ
/// </summary>
public enum CommunityPageEnum
{
	/// <summary>
	/// TOP
	/// </summary>
    Top = 0,

	/// <summary>
	/// 学習
	/// </summary>
	Study = 1,

	/// <summary>
	/// 塾・検定
	/// </summary>
	Exam = 2,

	/// <summary>
	/// 講座
	/// </summary>
	Course = 3,

	/// <summary>
	/// 生活
	/// </summary>
	Life = 4,

	/// <summary>
	/// 受験・進路
	/// </summary>
	Zemi = 5,

	/// <summary>
	/// 受験体験談
	/// </summary>
	Result = 6,

	/// <summary>
	/// 悩み詳細ページ
	/// </summary>
	QuestionDetail = 7,

	/// <summary>
	/// 悩み投稿ページ
	/// </summary>
	PostQuestion = 8,

	/// <summary>
	/// 投稿フォームページ
	/// </summary>
	PostReply = 9,

	/// <summary>
	/// マイ悩みリストページ
	/// </summary>
	MyListQuestion = 10,

	/// <summary>
	/// マイ投稿記事リストページ
	/// </summary>
	MyListReply = 11,

	/// <summary>
	/// 学校から始めよう
	/// </summary>
	School = 12,
}
