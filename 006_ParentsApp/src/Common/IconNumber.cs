namespace ParentsApp.Common;

/// <summary>
/// 全メニューのアイコン番号（サーバーのメニュー情報 iconNo と同じ値）
/// </summary>
public enum IconNumber
{
	/// <summary>
	/// 運営元について（お問い合わせ）
	/// </summary>
	AllevoContact = 3,

	/// <summary>
	/// お問い合わせ・資料請求（お手続き）
	/// </summary>
	Operation = 4,

	/// <summary>
	/// 学習状態確認
	/// </summary>
	LearningStatus = 5,

	/// <summary>
	/// 教育教材
	/// </summary>
	EducationalMaterial = 6,

	/// <summary>
	/// 保護者相談
	/// </summary>
	ConsultParent = 7,

	/// <summary>
	/// 部活動サポート
	/// </summary>
	ActivitySupport = 8,

	/// <summary>
	/// 教育セミナー
	/// </summary>
	EducationalSeminar = 9,

	/// <summary>
	/// 講習料金
	/// </summary>
	LectureFee = 10,

	/// <summary>
	/// ライブラリ
	/// </summary>
	PrivitiaLibrary = 11,

	/// <summary>
	/// 資料請求(保育)
	/// </summary>
	PreSchoolTargetMaterialRequest = 13,

	/// <summary>
	/// サービス
	/// </summary>
	AllevoService = 14,

	/// <summary>
	/// チラシ印刷
	/// </summary>
	PrintFlyer = 15,

	/// <summary>
	/// アンケート
	/// </summary>
	Survey = 16,

	/// <summary>
	/// 受験タイプ診断
	/// </summary>
	ExamType = 17,

	/// <summary>
	/// 体験教室
	/// </summary>
	TrialClass = 18,

	/// <summary>
	/// オプションサービス
	/// </summary>
	OptionService = 20,

	/// <summary>
	/// 保護者コネクトトーク
	/// </summary>
	ConnectionTalk = 25,

	/// <summary>
	/// 学習状況タッチ
	/// </summary>
	LearningStatusTouch_Web = 26
}
