namespace ParentsApp.Common;

/// <summary>
/// パスワード入力モーダルに渡すアイコン番号（モーダルはこの番号で遷移先を決める）
/// </summary>
public enum IconNoEnum
{
	/// <summary>
	/// お手続き
	/// </summary>
	Operation = 4,

	/// <summary>
	/// 学習状況
	/// </summary>
	LearningState = 5,

	/// <summary>
	/// 教材のお届け
	/// </summary>
	EducationMaterials = 6,

	/// <summary>
	/// スタートアップ応援
	/// </summary>
	ActivitySupport = 8,

	/// <summary>
	/// スタートアップ応援（セッション未取得時）
	/// </summary>
	Activity = ActivitySupport,

	/// <summary>
	/// 講義ルール
	/// </summary>
	LectureRules = 10,

	/// <summary>
	/// 学習ｉライブラリ
	/// </summary>
	ManabiLibrary = 11,

	/// <summary>
	/// サービス
	/// </summary>
	Service = 14,

	/// <summary>
	/// オプションサービス
	/// </summary>
	OptionService = 20,

	/// <summary>
	/// 学習状況タッチ
	/// </summary>
	LearningStateTouch = 26
}
