namespace ParentsApp.Common;

/// <summary>
/// A static holder for nested enums, referenced as TypeEnum.Grade, TypeEnum.Page and so on. None of
/// the enums set explicit values, so members number from 0 in declaration order. Inserting or
/// reordering a member shifts every later value, which matters wherever a value is stored or sent
/// as an int. The 0 member is also the default: an unset RegisterTransitionPage or
/// ProfileSettingTransitionSource reads as Unknown, but an unset Page reads as DeliveryInfo. In
/// Grade the school years come first, so Grade1st is 0, Grade6th is 5 and Age0 is 6. In SchoolYear,
/// Preschool is 0 and Graduation is 13. EnumName holds the display label for a member, separate
/// from its identifier.
/// </summary>
public static class TypeEnum
{
    /// <summary>
	/// 登録ページの遷移元の値
	/// </summary>
	public enum RegisterTransitionPage
    {
        /// <summary>
        /// 遷移元が取得できないまたは遷移元がない場合
        /// </summary>
        Unknown,

        // 発送状況確認画面（お手続きからの遷移）
        Procedure,

        /// <summary>
        /// 学習状況からの遷移
        /// </summary>
        LearningSituation,

        /// <summary>
        /// 学習状況（タッチ）からの遷移
        /// </summary>
        LearningSituationTouch,

        /// <summary>
        /// 発送教材からの遷移
        /// </summary>
        DeliveredTeachingMaterials,

        /// <summary>
        /// タイプ診断からの遷移
        /// </summary>
        DiagnosisByType,

        /// <summary>
        /// 人影印刷管理画面からの遷移
        /// </summary>
        PrintManager,

        /// <summary>
        /// 受講者情報変更画面（「こどもの情報」を再度入力）からの遷移
        /// </summary>
        AccountInformationChange,

        /// <summary>
        /// 学習に役立つ機能から遷移（活動QAコーナー/こっそりコメント）
        /// </summary>
        EducationInfo,

        /// <summary>
        /// こっそりコメントWebViewから遷移
        /// </summary>
        CommentWebView,

        /// <summary>
        /// 講座登録画面からの遷移
        /// </summary>
        CourseRegistration,

        /// <summary>
	    /// つながるトークからのディープリンクからの遷移
	    /// </summary>
	    ConnectionTalkDeeplink,

        /// <summary>
	    /// つながるトークからの通知TOP画面から遷移
	    /// </summary>
	    ConnectionTalkHome,

        /// <summary>
	    /// つながるトークからのお知らせ詳細画面から遷移
	    /// </summary>
	    ConnectionTalkNewsDetail,

        /// <summary>
        /// ウェルカム画面から遷移
        /// </summary>
        HomeTutorial
    }

    /// <summary>
    /// 人影印刷管理画面で
    /// プロフィール設定済でない状態から
    /// プロフィール設定画面に遷移した時に呼び出す元の値
    /// </summary>
    public enum ProfileSettingTransitionSource
    {
        /// <summary>
        /// 遷移元が取得できない場合
        /// </summary>
        Unknown,

        /// <summary>
        /// アカウント情報変更画面から遷移
        /// </summary>
        EducationInfo,

        // ウェブ上からのアカウント登録完了画面(AppDeepLink/AccountReged)から遷移
        AccountRegistrationFromWeb
    }

    /// <summary>
    /// 画面の種別を表す列挙型
    /// </summary>
    public enum Page
    {
        // 発送状況確認画面
        DeliveryInfo,

        // 自宅情報編集
        HomeRegistration,

        // ベビーちゃれ情報変更
        HomeEdit,

        // 特訓科情報変更
        AccountEdit,

        // 特訓科アカウント登録
        AccountRegist,

        // アカウント認証が必要な画面
        ArticleAuthRequired,

        // アカウント画面からの記事
        AccountArticle
    }

    /// <summary>
    /// 学年の列挙
    /// </summary>
    public enum Grade
    {
        /// <summary>
        /// 1年生
        /// </summary>
        [EnumName("1年生")]
        Grade1st,

        /// <summary>
        /// 2年生
        /// </summary>
        [EnumName("2年生")]
        Grade2nd,

        /// <summary>
        /// 3年生
        /// </summary>
        [EnumName("3年生")]
        Grade3rd,

        /// <summary>
        /// 4年生
        /// </summary>
        [EnumName("4年生")]
        Grade4th,

        /// <summary>
        /// 5年生
        /// </summary>
        [EnumName("5年生")]
        Grade5th,

        /// <summary>
        /// 6年生
        /// </summary>
        [EnumName("6年生")]
        Grade6th,

        /// <summary>
        /// 0歳
        /// </summary>
        [EnumName("0歳")]
        Age0,

        /// <summary>
        /// 0-1歳
        /// </summary>
        [EnumName("0-1歳")]
        Age0to1,

        /// <summary>
        /// 1-2歳
        /// </summary>
        [EnumName("1-2歳")]
        Age1to2,

        /// <summary>
        /// 2-3歳
        /// </summary>
        [EnumName("2-3歳")]
        Age2to3,

        /// <summary>
        /// 3-4歳
        /// </summary>
        [EnumName("3-4歳")]
        Age3to4,

        /// <summary>
        /// 4-5歳
        /// </summary>
        [EnumName("4-5歳")]
        Age4to5,

        /// <summary>
        /// 5-6歳
        /// </summary>
        [EnumName("5-6歳")]
        Age5to6
    }

    /// <summary>
    /// 学校種からの遷移
    /// </summary>
    public enum School
    {
        /// <summary>
        /// No XML docs here. The EnumName text is the label, and the values run 0 to 4 in this
        /// order.
        /// </summary>
        [EnumName("乳幼児")]
        Nyuyoji,
        [EnumName("小学")]
        Shougaku,
        [EnumName("中学")]
        Chugaku,
        [EnumName("高校")]
        Koukou,
        [EnumName("高卒")]
        Kousotsu
    }

    /// <summary>
    /// 学年からの遷移（児童学習画面表示制御用）
    /// </summary>
    public enum SchoolYear
    {
		/// <summary>
		/// 未就学
		/// </summary>
        [EnumName("未就学")]
        Preschool,

		/// <summary>
        /// 小学1年生
        /// </summary>
        [EnumName("小学1年生")]
        FirstGrader,

		/// <summary>
		/// 小学2年生
		/// </summary>
		[EnumName("小学2年生")]
        SecondGrader,

		/// <summary>
		/// 小学3年生
		/// </summary>
		[EnumName("小学3年生")]
        ThirdGrader,

		/// <summary>
		/// 小学4年生
		/// </summary>
		[EnumName("小学4年生")]
        FourthGrader,

		/// <summary>
		/// 小学5年生
		/// </summary>
		[EnumName("小学5年生")]
        FifthGrader,

		/// <summary>
		/// 小学6年生
		/// </summary>
		[EnumName("小学6年生")]
        SixthGrader,

		/// <summary>
		/// 中学1年生
		/// </summary>
		[EnumName("中学1年生")]
        SeventhGrader,

		/// <summary>
		/// 中学2年生
		/// </summary>
		[EnumName("中学2年生")]
        EighthGrader,

		/// <summary>
		/// 中学3年生
		/// </summary>
		[EnumName("中学3年生")]
        NinthGrader,

		/// <summary>
		/// 高校1年生
		/// </summary>
		[EnumName("高校1年生")]
        TenthGrader,

		/// <summary>
		/// 高校2年生
		/// </summary>
		[EnumName("高校2年生")]
        EleventhGrader,

		/// <summary>
		/// 高校3年生
		/// </summary>
		[EnumName("高校3年生")]
        TwelfthGrader,

		/// <summary>
		/// 高卒以上
		/// </summary>
		[EnumName("高卒以上")]
        Graduation
    }

    /// <summary>
    /// チャレンジ受講状態
    /// </summary>
    public enum ChallengeTaking
    {
        /// <summary>
        /// 受講していない
        /// </summary>
        [EnumName("受講していない")]
        NotTaking,

        /// <summary>
        /// 受講している
        /// </summary>
        [EnumName("受講している")]
        Taking
    }

    /// <summary>
    /// チャレンジ種別
    /// </summary>
    public enum ChallengeType
    {
        /// <summary>
        /// こどもちゃれんじ
        /// </summary>
        [EnumName("こどもちゃれんじ")]
        ChildChallenge,

        /// <summary>
        /// 小学講座-チャレンジ
        /// </summary>
        [EnumName("小学講座-チャレンジ")]
        ElementaryChallenge,

        /// <summary>
        /// 小学講座-チャレンジタッチ
        /// </summary>
        [EnumName("小学講座-チャレンジタッチ")]
        ElementaryTouch,

        /// <summary>
        /// 小学講座-チャレンジ・タッチ両方
        /// </summary>
        [EnumName("小学講座-チャレンジ・タッチ両方")]
        ElementaryBoth,

        /// <summary>
        /// 中学講座-オリジナルスタイル
        /// </summary>
        [EnumName("中学講座-オリジナルスタイル")]
        MiddleOriginal,

        /// <summary>
        /// 中学講座-ハイブリッドスタイル
        /// </summary>
        [EnumName("中学講座-ハイブリッドスタイル")]
        MiddleHybrid,

        /// <summary>
        /// 中学講座-中高一貫スタイル
        /// </summary>
        [EnumName("中学講座-中高一貫スタイル")]
        MiddleAndHigh,

        /// <summary>
        /// 高校講座
        /// </summary>
        [EnumName("高校講座")]
        HighSchool
    }
}
