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
	LearningStateTouchIcon = 26,

	// 以下はショートカット・全メニューでの呼び名（値は上のアイコン番号と同じ）
	/// <summary>
	/// ショートカット：全メニュー
	/// </summary>
	AllMenu = AllMenuIcon,

	/// <summary>
	/// ショートカット：手続き
	/// </summary>
	Procedure = OperationIcon,

	/// <summary>
	/// ショートカット：学習状況
	/// </summary>
	StudySituation = LearningStateIcon,

	/// <summary>
	/// ショートカット：お届け教材
	/// </summary>
	DeliveryMaterial = EducationMaterialsIcon,

	/// <summary>
	/// ショートカット：教育セミナー
	/// </summary>
	EducationSeminar = EducationSeminarIcon,

	/// <summary>
	/// ショートカット：電子図書館
	/// </summary>
	ElectronicLibrary = ManabiLibraryIcon,

	/// <summary>
	/// ショートカット：まなびQ&amp;A
	/// </summary>
	ManabikuQA = QuestionIcon,

	/// <summary>
	/// ショートカット：商品紹介
	/// </summary>
	ProductIntroduction = ServiceIcon,

	/// <summary>
	/// ショートカット：タイプ診断
	/// </summary>
	Diagnosis = TypeDiagnosticIcon,

	/// <summary>
	/// ショートカット：電子図書館（たいけんひろば）
	/// </summary>
	TaikenHiroba = TaikenHirobaIcon,

	/// <summary>
	/// ショートカット：タイプ登録
	/// </summary>
	TypeRegistration = TypeRegistrationIcon,

	/// <summary>
	/// ショートカット：カラー登録
	/// </summary>
	ColorRegistration = ColorRegistrationIcon,

	/// <summary>
	/// ショートカット：コース登録
	/// </summary>
	CourseRegistration = CourseRegistrationIcon,

	/// <summary>
	/// ショートカット：次講座登録
	/// </summary>
	NextCourseRegistration = NextCourseRegistrationIcon,

	/// <summary>
	/// ショートカット：学習状況（タッチ）
	/// </summary>
	AchievementState = LearningStateTouchIcon,

	/// <summary>
	/// ショートカット：つながるトーク
	/// </summary>
	GrowthManual = ConnectionTalkIcon,

	/// <summary>
	/// ショートカット：My記事
	/// </summary>
	MyArticle = MyArticleIcon,

	/// <summary>
	/// ショートカット：個別相談（広告）
	/// </summary>
	AdvertisementIndivisualConsultation = ConsultationIndividualIcon,

	/// <summary>
	/// ショートカット：受講ルール（広告）
	/// </summary>
	AdvertisementLectureRules = LectureRulesIcon,

	/// <summary>
	/// ショートカット：活用支援（広告）
	/// </summary>
	AdvertisementActivitySupport = ActivitySupportIcon,

	/// <summary>
	/// ショートカット：アンケート（広告）
	/// </summary>
	AdvertisementSurvey = SurveyIcon,

	/// <summary>
	/// 全メニュー・ショートカット：プリント管理
	/// </summary>
	Print = PrintIcon,

	/// <summary>
	/// 全メニュー・ショートカット：お問い合わせ
	/// </summary>
	Contact = ContactIcon,

	/// <summary>
	/// 全メニュー：学習状況
	/// </summary>
	LearningStatus = LearningStateIcon,

	/// <summary>
	/// 全メニュー：学習状況（ラーンタッチ）
	/// </summary>
	LearningStatusLT = LearningStateTouchIcon,

	/// <summary>
	/// 全メニュー：お届け教材
	/// </summary>
	Materials = EducationMaterialsIcon,

	/// <summary>
	/// 全メニュー：受講ルール
	/// </summary>
	Rules = LectureRulesIcon,

	/// <summary>
	/// 全メニュー：活用支援
	/// </summary>
	Support = ActivitySupportIcon,

	/// <summary>
	/// 全メニュー：個別相談
	/// </summary>
	Consultation = ConsultationIndividualIcon,

	/// <summary>
	/// 全メニュー：電子図書館
	/// </summary>
	TaikenHiroba_Library = ManabiLibraryIcon,

	/// <summary>
	/// 全メニュー：ママ・パパリアルアンケート
	/// </summary>
	CommonSendQuestion = SurveyIcon,

	/// <summary>
	/// 全メニュー：教育セミナー
	/// </summary>
	CommonEducationSeminar = EducationSeminarIcon,

	/// <summary>
	/// 全メニュー：学習タイプ診断
	/// </summary>
	CommonLearnBasic = TypeDiagnosticIcon,

	/// <summary>
	/// 全メニュー：Q&amp;A
	/// </summary>
	Question = QuestionIcon,

	/// <summary>
	/// 全メニュー：商品紹介
	/// </summary>
	Service = ServiceIcon,

	/// <summary>
	/// 全メニュー：商品紹介（オプション教材）
	/// </summary>
	OptionService = OptionServiceIcon
}
