namespace ParentsApp.Common;

/// <summary>
/// アイコンの値
/// </summary>
public enum EnumIconId
{
	/// <summary>
	/// すべてのメニューアイコン
	/// </summary>
	AllMenuIcon = 0,

	/// <summary>
	/// 教育・講座（受講者情報）
	/// </summary>
	EducationCourseIcon = 1,

	/// <summary>
	/// キャンペーン
	/// </summary>
	CampaignIcon = 2,

	/// <summary>
	/// お問い合わせ
	/// </summary>
	ContactIcon = 3,

	/// <summary>
	/// お手続き
	/// </summary>
	OperationIcon = 4,

	/// <summary>
	/// 学習状況アイコン
	/// </summary>
	LearningStateIcon = 5,

	/// <summary>
	/// 教材のお届けアイコン
	/// </summary>
	EducationMaterialsIcon = 6,

	/// <summary>
	/// 個別相談アイコン
	/// </summary>
	ConsultationIndividualIcon = 7,

	/// <summary>
	/// スタートアップ応援アイコン
	/// </summary>
	ActivitySupportIcon = 8,

	/// <summary>
	/// 教育勉強会アイコン
	/// </summary>
	EducationSeminarIcon = 9,

	/// <summary>
	/// 講義ルールアイコン
	/// </summary>
	LectureRulesIcon = 10,

	/// <summary>
	/// 学習ｉライブラリアイコン
	/// </summary>
	ManabiLibraryIcon = 11,

	/// <summary>
	/// こども小学校アイコン
	/// </summary>
	KidsCollegeIcon = 12,

	/// <summary>
	/// 悩み相談アイコン
	/// </summary>
	QuestionIcon = 13,

	/// <summary>
	/// サービスアイコン
	/// </summary>
	ServiceIcon = 14,

	/// <summary>
	/// 人影印刷アイコン
	/// </summary>
	PrintIcon = 15,

	/// <summary>
	/// アンケートアイコン
	/// </summary>
	SurveyIcon = 16,

	/// <summary>
	/// タイプ診断アイコン
	/// </summary>
	TypeDiagnosticIcon = 17,

	/// <summary>
	/// 体験・資料・セミナー広場アイコン
	/// </summary>
	TaikenHirobaIcon = 18,

	/// <summary>
	/// マイ記事アイコン
	/// </summary>
	MyArticleIcon = 19,

	/// <summary>
	/// タイプ別、カラー別のオプションサービスアイコン
	/// </summary>
	OptionServiceIcon = 20,

	/// <summary>
	/// タイプ別の新規登録アイコン
	/// </summary>
	TypeRegistrationIcon = 21,

	/// <summary>
	/// カラー別の新規登録アイコン
	/// </summary>
	ColorRegistrationIcon = 22,

	/// <summary>
	/// 2年目以降学年別登録アイコン
	/// </summary>
	CourseRegistrationIcon = 23,

	/// <summary>
	/// 次年度学年別登録アイコン
	/// </summary>
	NextCourseRegistrationIcon = 24,

	/// <summary>
	/// つながるトークアイコン
	/// </summary>
	ConnectionTalkIcon = 25,

	/// <summary>
	/// 学習状況タッチアイコン
	/// </summary>
	LearningStateTouchIcon = 26
}
