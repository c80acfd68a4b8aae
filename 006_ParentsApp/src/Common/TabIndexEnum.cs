namespace ParentsApp.Common;

/// <summary>
/// タブのインデックス
/// </summary>
public enum TabIndexEnum
{
	/// <summary>
	/// ホーム画面
	/// </summary>
	Home = 0,

	/// <summary>
	/// 教育画面
	/// </summary>
	Education = 1,

	/// <summary>
	/// 印刷画面
	/// </summary>
	Print = 2,

	/// <summary>
	/// お知らせ画面
	/// </summary>
	News = 3,

	/// <summary>
	/// アカウント画面
	/// </summary>
	Account = 4,

	/// <summary>
	/// ピックアップ画面
	/// </summary>
	PickUp = 5,

	/// <summary>
	/// キャンペーン画面
	/// </summary>
	Campaign = 6,

	/// <summary>
	/// ホーム画面（すべてのメニュー）
	/// </summary>
	HomeAllMenu = 7,

	/// <summary>
	/// ホーム画面のバナータブ
	/// </summary>
	HomeBanner = 8,

	/// <summary>
	/// 教育[活動QAコーナー/こっそりコメント]タブ
	/// </summary>
	MyArticle = 9,

	/// <summary>
	/// プッシュ通知から開く場合の教育タブ
	/// </summary>
	LearningFromPush = 10,

	/// <summary>
	/// その他（アカウント画面のタブ）
	/// </summary>
	More = Account
}
