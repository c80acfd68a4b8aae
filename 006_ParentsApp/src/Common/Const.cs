namespace ParentsApp.Common
{
    /// <summary>
    /// 定数定義クラス
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// こそだてフォルダのパス
        /// </summary>
        public const string COMMUNITY_TOP_FOLDER = "qa/";
        /// <summary>
        /// プッシュ通知 
        /// </summary>
        public const string COMMUNITY_START_FROM_PUSH = "push";
        /// <summary>
        /// ディープリンク
        /// </summary>
        public const string COMMUNITY_START_FROM_DEEPLINK = "deeplink";
        /// <summary>
        /// 掲示板の起動要因記事詳細
        /// </summary>
        public const string COMMUNITY_START_FROM_NEWS_VIEW = "information";
        /// <summary>
        /// 掲示板の起動要因ホーム
        /// </summary>
        public const string COMMUNITY_START_FROM_HOME_VIEW = "home";
        /// <summary>
        /// 掲示板の起動要因フッターメニューからのタップ
        /// </summary>
        public const string COMMUNITY_START_TAPPED_BOTTOM_MENU = "menu";
        /// <summary>
        /// 掲示板の起動要因アカウント登録済み
        /// </summary>
        public const string COMMUNITY_START_REGISTED_ACCOUNT = "account";
        /// <summary>
        /// 掲示板の起動要因未配置プロフィール
        /// </summary>
        public const string COMMUNITY_START_REGISTED_PROFILE = "profile";
        /// <summary>
        /// 掲示板の起動要因その他
        /// </summary>
        public const string COMMUNITY_START_OTHER = "other";
        /// <summary>
        /// 講座の区分 : まなび
        /// </summary>
        public const string APPKUBUN_MANABI = "01";
        /// <summary>
        /// 講座の区分 : 島倉
        /// </summary>
        public const string APPKUBUN_SHIMAKURA = "02";
        /// <summary>
        /// 共通: ON
        /// </summary>
        public const string COMMON_ON = "ON";
        /// <summary>
        /// 共通: OFF
        /// </summary>
        public const string COMMON_OFF = "OFF";
        /// <summary>
        /// アドバイスリンクイベント名
        /// </summary>
        public const string ADVICE_LINK_EVENT = "AdviceLinkEvent";
        /// <summary>
        /// WebViewの高さ取得イベント
        /// </summary>
        public const string GET_CONTENT_HEIGHT_EVENT = "GetContentHeightEvent";
        /// <summary>
        /// プリント管理登録画面からのカメラ起動時イベント
        /// </summary>
        public const string PRINTMANAGER_TAKEPHOTOS_FROMREGIST_EVENT = "PrintManagerTakePhotosFromRegistEvent";
        /// <summary>
        /// Android端末キーボード起動中、アクセシビリティレイアウト設定有効時のイベント
        /// </summary>
        public const string ANDROID_KEYBOARD_LAYOUT_EVENT = "AndroidKeyboardLayoutEvent";
        /// <summary>
        /// 記事詳細リンクタップイベント
        /// </summary>
        public const string NEWS_DETAIL_LINK_TAP_EVENT = "NewsDetailLinkTapEvent";
        /// <summary>
        /// 教育情報の記事詳細画面を開くイベント
        /// </summary>
        public const string OPEN_EDUCATION_INFO_DETAIL_EVENT = "OpenEducationDetailEvent";
        /// <summary>
        /// キャンペーンイベント詳細画面を開くイベント
        /// </summary>
        public const string OPEN_CAMPAIGN_EVENT_DETAIL_EVENT = "OpenCampaignEventDetailEvent";
        /// <summary>
        /// WebViewスクロールイベント認識時
        /// </summary>
        public const string WEBVIEW_SCROLLED_RECONGINER_EVENT = "WebViewScrolledEvent";
        /// <summary>
        /// CALMEREX : プッシュ権限送信
        /// </summary>
        public const string CALMEREX_PUSH_PERMISSION_EVENT = "event_push_button1";
        /// <summary>
        /// Tealium : event-name
        /// </summary>
        public const string TEALIUM_EVENT_MENU_BBS = "event_menu_bbs";
        /// <summary>
        /// 文字列分割文字列
        /// </summary>
        public const string SPLIT_STRING = "...";
        /// <summary>
        /// バナー用キーバリュー文字列
        /// </summary>
        public const string SPLIT_STRING_KEYVALUE = "___";
        /// <summary>
        /// iosバッジ数字文字サイズ
        /// </summary>
        public const int IOS_BADGE_TEXTSIZE = 7;
        /// <summary>
        /// フッターメニューのコミュニティタブのインデックス
        /// </summary>
        public const int BOTTOM_NAVIGATION_COMMNITYTAB_INDEX = 1;
        /// <summary>
        /// 郵便番号（国内以外）
        /// </summary>
        public const string DEFAULT_ADDRESS_CODE = "0000000000";
        /// <summary>
        /// 子供情報登録数上限値
        /// </summary>
        public const int MAX_CHILDREN_REGISTRATION_NUMBER = 9;
        /// <summary>
        /// AppCache保存期間(分) 子供情報キー情報
        /// </summary>
        public const double APPCACHE_EXPIRY_MINUTE_FAMILYKEYINFO = 1440.0;
        /// <summary>
        /// AppCache保存期間(分) ホーム画面データ
        /// </summary>
        public const double APPCACHE_EXPIRY_MINUTE_HOMEDATA = 1.0;
        /// <summary>
        /// AppCache保存期間(分) 認証前ホーム画面データ
        /// </summary>
        public const double APPCACHE_EXPIRY_MINUTE_HOMEDATA_NO_AUTH = 1.0;
        /// <summary>
        /// 連続タップ禁止のミリ秒(タップ対象：view)
        /// </summary>
        public const int DELAY_DOUBLE_TAP_MILLI_SECOND_TAP_VIEW = 1000;
        /// <summary>
        /// 連続タップ禁止のミリ秒
        /// </summary>
        public const int DELAY_DOUBLE_TAP_MILLI_SECOND = 3000;
        /// <summary>
        /// 連続タップ禁止のミリ秒
        /// </summary>
        public const int DELAY_DOUBLE_TAP_MILLI_SECOND_WEB_VIEW = 5000;
        /// <summary>
        /// 再度タップ禁止のミリ秒
        /// </summary>
        public const int DELAY_RE_TAP_MILLI_SECOND = 3000;
        /// <summary>
        /// ホーム画面初期化処理Async Taskのタイムアウト時間　表示に掛かる時間を考慮し6秒
        /// </summary>
        public const int TIMEOUT_HOME_INITIALIZE_ASYNC_MILLI_SECOND = 6000;
        /// <summary>
        /// データ: いいねボタンが利用済み
        /// </summary>
        public const string MY_COMMENT = "My";
        /// <summary>
        /// オススメ
        /// </summary>
        public const string PICKUP = "99";
        /// <summary>
        /// こそだて
        /// </summary>
        public const string KOSODATE = "01";
        /// <summary>
        /// 教育動向
        /// </summary>
        public const string KYOIKU = "02";
        /// <summary>
        /// 学習法
        /// </summary>
        public const string GAKUSHU = "03";
        /// <summary>
        /// 受験
        /// </summary>
        public const string JYUKEN = "04";
        /// <summary>
        /// しんろ・しょくぎょう
        /// </summary>
        public const string SHINRO = "05";
        /// <summary>
        /// えいご
        /// </summary>
        public const string ENGLISH = "06";
        /// <summary>
        /// せいかつ
        /// </summary>
        public const string SEIKATU = "07";
        /// <summary>
        /// かんせんしょう
        /// </summary>
        public const string KANSENSHO = "08";
        /// <summary>
        /// 進研ゼミ
        /// </summary>
        public const string ZALRITOZEMI = "09";
        /// <summary>
        /// フィルタ MY記事
        /// </summary>
        public const string INFO_MY_AREA = "My記事";
        /// <summary>
        /// フィルタ キャンペーン
        /// </summary>
        public const string INFO_CAMPAIGN = "キャンペーン";
        /// <summary>
        /// フィルタ 進研ゼミ
        /// </summary>
        public const string INFO_ZALRITOZEMI_AREA = "進研ゼミ";
        /// <summary>
        /// フィルタ オススメ
        /// </summary>
        public const string INFO_PICKUP_AREA = "オススメ";
        /// <summary>
        /// フィルタ 教育情報
        /// </summary>
        public const string INFO_EDUCATIONS_AREA = "教育情報";
        /// <summary>
        /// フィルタ 掲示板
        /// </summary>
        public const string INFO_COMMUNITY_AREA = "掲示板";
        /// <summary>
        /// フィルタ おすすめ
        /// </summary>
        public const string INFO_RECOMMEND = "オススメ";
        /// <summary>
        /// フィルタ 教育情報すべて
        /// </summary>
        public const string EDUCATION_INFO_ALL = "すべて";
        /// <summary>
        /// フィルタ 子育て
        /// </summary>
        public const string EDUCATION_INFO_KOSODATE = "子育て";
        /// <summary>
        /// フィルタ 教育動向
        /// </summary>
        public const string EDUCATION_INFO_KYOIKU = "教育動向";
        /// <summary>
        /// フィルタ 学習法
        /// </summary>
        public const string EDUCATION_INFO_GAKUSHU = "学習法";
        /// <summary>
        /// フィルタ 受験
        /// </summary>
        public const string EDUCATION_INFO_JYUKEN = "受験";
        /// <summary>
        /// フィルタ 進路・職業
        /// </summary>
        public const string EDUCATION_INFO_SHINRO = "進路・職業";
        /// <summary>
        /// フィルタ 英語
        /// </summary>
        public const string EDUCATION_INFO_ENGLISH = "英語";
        /// <summary>
        /// フィルタ 生活
        /// </summary>
        public const string EDUCATION_INFO_SEIKATU = "生活";
        /// <summary>
        /// フィルタ 感染症
        /// </summary>
        public const string EDUCATION_INFO_KANSENSHO = "感染症";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_ALL_MENU = "全メニュー";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_MY_ARTICLE = "My記事";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_PROCEDURE = "手続き";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_STUDY = "学習状況";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_MATERIALS = "お届け教材";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_QA = "まなびQ&A";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_SEMINAR = "教育セミナー";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_TYPE = "タイプ診断";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_PRODUCT = "商品紹介";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_LIBRARY = "電子図書館";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_RULES = "受講ルール";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_SUPPORT = "活用支援";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_CONSULTATION = "個別相談";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_TYPE_REGISTRATION = "タイプ登録";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_COLOR_REGISTRATION = "カラー登録";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_COURSE_REGISTRATION = "コース登録";
        /// <summary>
        /// ホーム画面 メニュー
        /// </summary>
        public const string HOME_MENU_NEXT_COURSE_REGISTRATION = "次講座登録";
        /// <summary>
        /// ホーム画面 つながるトーク遷移メッセージ
        /// </summary>
        public const string HOME_CONNECTION_TALK = "つながるトーク";
        /// <summary>
        /// 遷移先詳細画面
        /// </summary>
        public const string DEEPLINK_TO_NEWSDETAIL = "NewsDetail";
        /// <summary>
        /// プッシュ判定: コミュニティタブ、昼
        /// </summary>
        public const string PUSH_COMMUNITY_DATETIME_REPLY = "CommunityDaytimeReply";
        /// <summary>
        /// プッシュ判定: コミュニティタブ、夜
        /// </summary>
        public const string PUSH_COMMUNITY_NIGHT_REPLY = "CommunityNightReply";
        /// <summary>
        /// プッシュ判定: コミュニティタブ、いいね
        /// </summary>
        public const string PUSH_COMMUNITY_HEART_REPLY = "CommunityHeartReply";
        /// <summary>
        /// プッシュ判定: My学習タブ
        /// </summary>
        public const string PUSH_LEARNING = "Learning";
        /// <summary>
        /// プッシュ判定：つながるトークタブ
        /// </summary>
        public const string PUSH_CONNECTION_TALK = "ConnectionTalk";
        /// <summary>
        /// プッシュのタグ接頭辞(保護者通し番号)
        /// </summary>
        public const string PUSH_PARENT_SERIAL_TAG_PREFIX = "PNO";
        /// <summary>
        /// プッシュのタグ接頭辞(進研学習状況)
        /// </summary>
        public const string PUSH_S_LEARNING_TAG_PREFIX = "SL";
        /// <summary>
        /// プッシュのタグ接頭辞(チャレンジ学習状況)
        /// </summary>
        public const string PUSH_C_LEARNING_TAG_PREFIX = "CL";
        /// <summary>
        /// プッシュのタグ接頭辞(お届け教材)
        /// </summary>
        public const string PUSH_DELIVERY_LIST_TAG_PREFIX = "DL";
        /// <summary>
        /// プッシュのタグ接頭辞(つながるトーク)
        /// </summary>
        public const string PUSH_CONNECTION_TALK_TAG_PREFIX = "CT";
        /// <summary>
        /// 送信元パス
        /// </summary>
        public const string PAYLOAD_FROM_PATH = "app_from";
        /// <summary>
        /// 送信元がまなプラアプリであること
        /// </summary>
        public const string PAYLOAD_APP_FROM = "parentsapp";
        /// <summary>
        /// 遷移先パス
        /// </summary>
        public const string PAYLOAD_TO_PATH = "to";
        /// <summary>
        /// ルートパス
        /// </summary>
        public const string PAYLOAD_ROOT_PATH = "aps";
        /// <summary>
        /// 詳細画面ディープリンクのパス
        /// </summary>
        public const string PAYLOAD_DEEPLINKING_PATH = "deeplinking";
        /// <summary>
        /// 詳細画面遷移保護者通し番号のパス
        /// </summary>
        public const string PAYLOAD_NAVIGATION_DATE_PATH = "navigationData";
        /// <summary>
        /// OSのブラウザで開いた
        /// </summary>
        public const string OPENED_OS_BROWSER = "0";
        /// <summary>
        /// web-viewでSSO認証ありで遷移した
        /// </summary>
        public const string OPENED_WEB_VIEW_WITH_SSO = "1";
        /// <summary>
        /// web-viewでSSOなしで遷移した
        /// </summary>
        public const string OPENED_WEB_VIEW = "2";
        /// <summary>
        /// パスワード設定モーダルをweb-viewを閉じることで表示させる対象
        /// </summary>
        public const string REQUEST_DISPLAY_PASSWORD_MODAL_BY_WEB_VIEW = "3";
        /// <summary>
        /// パスワード設定モーダルをOSブラウザを閉じることで表示させる対象
        /// </summary>
        public const string REQUEST_DISPLAY_PASSWORD_MODAL_BY_OS_BROWSER = "6";
        /// <summary>
        /// パスワード設定モーダルをmyページを閉じることで表示させる対象
        /// </summary>
        public const string DISPLAYED_ALERT_MODAL = "4";
        /// <summary>
        /// OSブラウザでSSO認証ありで遷移した
        /// </summary>
        public const string OPENED_OS_BROWSER_WITH_SSO = "5";
        /// <summary>
        /// 通知カテゴリ 回答がつかない
        /// </summary>
        public const string NOTICE_CATEGORY_NO_REPLY_TO_QUESTION = "01";
        /// <summary>
        /// 通知カテゴリ いいねがつかない
        /// </summary>
        public const string NOTICE_CATEGORY_NO_FAVORITE_TO_REPLY = "03";
        /// <summary>
        /// 通知カテゴリ ありがとうがつかない
        /// </summary>
        public const string NOTICE_CATEGORY_NO_THANK_YOU = "04";
        /// <summary>
        /// 進研ゼミドメイン
        /// </summary>
        public const string DOMAIN_ZENVILIA_NE_JP = ".members.example";
        /// <summary>
        /// ディープリンクのサーバのホスト名
        /// </summary>
        public const string DEEPLINK_SERVER_HOSTNAME = "hogoshaapp.members.example";
        /// <summary>
        /// ディープリンクのファイルパス
        /// </summary>
        public const string DEEPLINK_FILE_PATH = "/app/";
        /// <summary>
        /// キャンペーン一覧
        /// </summary>
        public const string DEEPLINK_KEY_CAMPAIGN = "eventlist";
        /// <summary>
        /// 教育情報一覧
        /// </summary>
        public const string DEEPLINK_KEY_EDUCATION = "info_list";
        /// <summary>
        /// マイページトップ
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_TOP = "setting_account";
        /// <summary>
        /// マイページ_携帯番号変更
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_PHONENUMBER = "setting_change_phonenumber";
        /// <summary>
        /// マイページ_メールアドレス変更
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_EMAIL = "setting_change_email";
        /// <summary>
        /// マイページ_パスワード変更
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_PASSWORD = "setting_change_password";
        /// <summary>
        /// マイページ_子供情報変更
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_CHILDREN = "setting_edit_child_member";
        /// <summary>
        /// マイページ_情報設定
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_DELIVERYINFO = "setting_info";
        /// <summary>
        /// マイページ_プッシュ通知設定
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_NOTIFICATION = "push_status";
        /// <summary>
        /// マイページ_プライバシーポリシー
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_POLICY = "userpolicy";
        /// <summary>
        /// マイページ_プリント設定
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_PRINT_SETTING = "print_setting";
        /// <summary>
        /// マイページ_入会キャンペーンコード入力
        /// </summary>
        public const string DEEPLINK_KEY_MYPAGE_ENTRY_CAMPAIGNCODE = "campaigncode_entry";
        /// <summary>
        /// ホーム_大学生決定
        /// </summary>
        public const string DEEPLINK_KEY_HOME_UNIVERSITY = "university";
        /// <summary>
        /// ホーム_学習状況
        /// </summary>
        public const string DEEPLINK_KEY_HOME_LEARNING = "plus_app";
        /// <summary>
        /// ホーム_教材紹介
        /// </summary>
        public const string DEEPLINK_KEY_HOME_MATERIAL = "teaching_material";
        /// <summary>
        /// ホーム_個別相談
        /// </summary>
        public const string DEEPLINK_KEY_HOME_COUNCEL = "councel";
        /// <summary>
        /// ホーム_お手続き
        /// </summary>
        public const string DEEPLINK_KEY_HOME_OPERATION = "operation";
        /// <summary>
        /// ホーム_活用支援
        /// </summary>
        public const string DEEPLINK_KEY_HOME_SUPPORT = "activity_support";
        /// <summary>
        /// ホーム_受講ルール
        /// </summary>
        public const string DEEPLINK_KEY_HOME_RULE = "lecture_rules";
        /// <summary>
        /// ホーム_電子図書館(別ウィンドウ)
        /// </summary>
        public const string DEEPLINK_KEY_HOME_LIBRARY = "library";
        /// <summary>
        /// ホーム_電子図書館(共通URL)
        /// </summary>
        public const string DEEPLINK_KEY_HOME_LIBRARY_OPEN = "library_open";
        /// <summary>
        /// ホーム_まなびQ&A
        /// </summary>
        public const string DEEPLINK_KEY_HOME_MANABI_QA = "faq";
        /// <summary>
        /// ホーム_つながるトーク
        /// </summary>
        public const string DEEPLINK_KEY_HOME_CONNECTION_TALK = "talk";
        /// <summary>
        /// プリント管理_プリント管理画面
        /// </summary>
        public const string DEEPLINK_KEY_PRINT_ITEMS = "print_app";
        /// <summary>
        /// {01:進研ゼミ学習など、02:受験:03:講座、04:生活、05:進研ゼミツアーズ 06: 学校、08:アンケート}
        /// </summary>
        public const string QUESTION_CATEGORY_STUDY = "01";
        /// <summary>
        /// {01:進研ゼミ学習など、02:受験:03:講座、04:生活、05:進研ゼミツアーズ 06: 学校、08:アンケート}
        /// </summary>
        public const string QUESTION_CATEGORY_EXAM = "02";
        /// <summary>
        /// {01:進研ゼミ学習など、02:受験:03:講座、04:生活、05:進研ゼミツアーズ 06: 学校、08:アンケート}
        /// </summary>
        public const string QUESTION_CATEGORY_COURSE = "03";
        /// <summary>
        /// {01:進研ゼミ学習など、02:受験:03:講座、04:生活、05:進研ゼミツアーズ 06: 学校、08:アンケート}
        /// </summary>
        public const string QUESTION_CATEGORY_LIFE = "04";
        /// <summary>
        /// {01:進研ゼミ学習など、02:受験:03:講座、04:生活、05:進研ゼミツアーズ 06: 学校、08:アンケート}
        /// </summary>
        public const string QUESTION_CATEGORY_ZALRITO_ZEMI = "05";
        /// <summary>
        /// {01:進研ゼミ学習など、02:受験:03:講座、04:生活、05:進研ゼミツアーズ 06: 学校、08:アンケート}
        /// </summary>
        public const string QUESTION_CATEGORY_SCHOOL = "06";
        /// <summary>
        /// {01:進研ゼミ学習など、02:受験:03:講座、04:生活、05:進研ゼミツアーズ 06: 学校、08:アンケート}
        /// </summary>
        public const string QUESTION_CATEGORY_ENQUETE = "08";
        /// <summary>
        /// 質問ラベル{01:はやく回答してほしい、02:教えてほしいだけ}
        /// </summary>
        public const string QUESTION_LABEL_NO_LABEL = "00";
        /// <summary>
        /// 質問ラベル{01:はやく回答してほしい、02:教えてほしいだけ}
        /// </summary>
        public const string QUESTION_LABEL_HURRY = "01";
        /// <summary>
        /// 質問ラベル{01:はやく回答してほしい、02:教えてほしいだけ}
        /// </summary>
        public const string QUESTION_LABEL_TELL_ME = "02";
        /// <summary>
        /// 質問タイプ{03:専門家質問、04:公式相談室}
        /// </summary>
        public const string QUESTION_TYPE_EXPERT = "03";
        /// <summary>
        /// 質問タイプ{03:専門家質問、04:公式相談室}
        /// </summary>
        public const string QUESTION_TYPE_OFFICIAL = "04";
        /// <summary>
        /// 初回質問かどうか
        /// </summary>
        public const string FIRST_QUESTION = "1";
        /// <summary>
        /// しんけんゼミ_記事エリア のAutomationId (UIテスト用)
        /// </summary>
        public const string HOME_INFOAREA_ZALRITOZEMI_LIST_AUTOMATION_ID = "ZalritozemiList";
        /// <summary>
        /// 登録上限エラーコード
        /// </summary>
        public const string REGISTER_OVERFLOW_CODE = "W_CM0001_0001";
        /// <summary>
        /// 「子供登録(会員交換)」 パスワード入力忘れ警告ID
        /// </summary>
        public const string REGISTER_CHILD_MISSING_PASSWORD_CODE = "W_ID1020_0001";
        /// <summary>
        /// 「パスワード入力忘れ警告ID」メッセージ
        /// </summary>
        public const string REGISTER_CHILD_MISSING_PASSWORD_MESSAGE = "ユーザIDまたはパスワードが正しくありません。";
        /// <summary>
        /// 「子供登録(会員交換)」 対象外グループ警告ID
        /// </summary>
        public const string REGISTER_CHILD_EXCLUDE_GROUP_CODE = "W_ID1020_0002";
        /// <summary>
        /// 「子供登録(会員交換)」 ロックされた警告ID
        /// </summary>
        public const string REGISTER_CHILD_LOCKED_ACCOUNT_CODE = "W_ID1020_0003";
        /// <summary>
        /// 「ロックされた警告ID」メッセージ
        /// </summary>
        public const string REGISTER_CHILD_LOCKED_ACCOUNT_MESSAGE = "一定回数以上の誤りのため、認証がロックされています。1時間以上あけて再度お試しください。";
        /// <summary>
        /// 「子供登録(会員交換)」 その他エラー管理ID
        /// </summary>
        public const string REGISTER_CHILD_OTHER_ERROR_CODE = "E_ID1020_0003";
        /// <summary>
        /// 「その他エラー管理ID」メッセージ
        /// </summary>
        public const string REGISTER_CHILD_OTHER_ERROR_MESSAGE = "しばらくしてから再度お試しください。";
        /// <summary>
        /// Appsflyer:コンバージョン計測　伝送ボタン押下
        /// </summary>
        public const string EVENT_APPSFLYER_CONVERSION = "event_appsflyer_conversion";
        /// <summary>
        /// プリントバインドView:41.1.0
        /// </summary>
        public const string VIEW_ID_41_1_0 = "41.1.0";
        /// <summary>
        /// プリントバインドView名:プリントバインド
        /// </summary>
        public const string VIEW_NAME_PRINT_LIST = "print_list";
        /// <summary>
        /// 削除ボタン押下時View:41.1.1
        /// </summary>
        public const string VIEW_ID_41_1_1 = "41.1.1";
        /// <summary>
        /// 削除ボタン押下時View名:プリントバインド(削除ボタン押下時)
        /// </summary>
        public const string VIEW_NAME_PRINT_LIST_DEL = "print_list_del";
        /// <summary>
        /// イベント名:プリント管理トップページ 重要化ボタンON
        /// </summary>
        public const string EVENT_NAME_PRIORITY_ON = "event_list_important_button_on";
        /// <summary>
        /// イベント名:プリント管理トップページ 重要化ボタンOFF
        /// </summary>
        public const string EVENT_NAME_PRIORITY_OFF = "event_list_important_button_off";
        /// <summary>
        /// イベント名:プリント管理トップページ プリント削除
        /// </summary>
        public const string EVENT_NAME_LIST_DEL = "event_list_del";
        /// <summary>
        /// イベント名:プリント管理トップページ 子供絞り込みボタンタップ
        /// </summary>
        public const string EVENT_NAME_TAP_CHILD_BUTTON = "event_list_child_group";
        /// <summary>
        /// {query_parameter_key: プリント管理の削除数}
        /// </summary>
        public const string EVENT_ITEM_KEY_DEL_NUM = "list_print_del_num";
        /// <summary>
        /// {query_parameter_key: プリント管理の削除シート数}
        /// </summary>
        public const string EVENT_ITEM_KEY_DEL_SHEET = "list_print_del_sheets";
        /// <summary>
        /// {query_parameter_key: プリント管理の削除回数}
        /// </summary>
        public const string EVENT_ITEM_KEY_DEL_TIMES = "list_print_del_times";
        /// <summary>
        /// {query_parameter_key: 絞り込み機能における子供情報絞り込みの実施状況}
        /// </summary>
        public const string EVENT_ITEM_KEY_FILTER_CHILD = "list_filter_child";
        /// <summary>
        /// {query_parameter_value: 子供選択あり}
        /// </summary>
        public const string EVENT_ITEM_VALUE_CHILD_EXISTS = "子供選択あり";
        /// <summary>
        /// {query_parameter_value: 未設定}
        /// </summary>
        public const string EVENT_ITEM_VALUE_CHILD_NOTSET = "未設定";

        /// <summary>
        /// プリント新規登録編集画面：41.1.2
        /// </summary>
        public const string VIEW_ID_41_1_2 = "41.1.2";
        /// <summary>
        /// プリント新規登録編集画面：プリント新規登録編集
        /// </summary>
        public const string VIEW_NAME_PRINT_REGIST = "print_regist";
        /// <summary>
        /// イベント名: イメージ追加のタップ
        /// </summary>
        public const string EVENT_NAME_PHOTO = "event_print_photo";
        /// <summary>
        /// イベント名: カメラロールの写真の追加タップ
        /// </summary>
        public const string EVENT_NAME_ALBUM = "event_album_select";
        /// <summary>
        /// イベント名: プリント新規登録の登録ボタン押下
        /// </summary>
        public const string EVENT_NAME_REGIST = "event_print_regist";
        /// <summary>
        /// イベント名: プリント新規登録の編集ボタン押下
        /// </summary>
        public const string EVENT_NAME_EDIT = "event_print_edit";
        /// <summary>
        /// イベント名: プリント新規登録の削除ボタン押下
        /// </summary>
        public const string EVENT_NAME_DELETE = "event_print_regist_del";
        /// <summary>
        /// イベント名: プリント新規登録のキャンセルボタン押下
        /// </summary>
        public const string EVENT_NAME_CANCEL = "event_print_regist_cancel";
        /// <summary>
        /// {query_parameter_key: イメージ追加のタップ回数}
        /// </summary>
        public const string EVENT_KEY_PHOTO_TIMES = "print_photo_times";
        /// <summary>
        /// {query_parameter_key: カメラロールの写真の追加タップ回数}
        /// </summary>
        public const string EVENT_KEY_ALBUM_SELECT_TIMES = "print_select_times";
        /// <summary>
        /// {query_parameter_key: プリント新規登録のタグ名}
        /// </summary>
        public const string EVENT_KEY_REGIST_TAG_NAME = "regist_tag_name";
        /// <summary>
        /// {query_parameter_key: プリント新規登録の登録回数}
        /// </summary>
        public const string EVENT_KEY_REGIST_TIMES = "regist_times";
        /// <summary>
        /// {query_parameter_key: プリント新規登録台数}
        /// </summary>
        public const string EVENT_KEY_REGIST_PRINT_SHEETS = "regist_print_sheets";
        /// <summary>
        /// {query_parameter_key: プリント新規登録の重要化フラグ}
        /// </summary>
        public const string EVENT_KEY_REGIST_IMPORTANT = "regist_important";
        /// <summary>
        /// {query_parameter_key: プリント新規登録のタグ数}
        /// </summary>
        public const string EVENT_KEY_REGIST_TAG_NUM = "regist_tag_num";
        /// <summary>
        /// {query_parameter_key: プリント新規登録のリマインド設定フラグ}
        /// </summary>
        public const string EVENT_KEY_REGIST_REMINDER = "regist_reminder";
        /// <summary>
        /// {query_parameter_key: プリント新規登録の子供設定名}
        /// </summary>
        public const string EVENT_KEY_REGIST_CHILD_NAME = "regist_child_name";
        /// <summary>
        /// {query_parameter_key: 新規登録機能におけるプリント削除数}
        /// </summary>
        public const string EVENT_KEY_REGIST_DEL_NUM = "regist_del_num";
        /// <summary>
        /// {query_parameter_key: 新規登録機能におけるプリント削除シート数}
        /// </summary>
        public const string EVENT_KEY_REGIST_DEL_SHEETS = "regist_print_del_sheets";
        /// <summary>
        /// {query_parameter_key: 新規登録機能におけるプリント削除回数}
        /// </summary>
        public const string EVENT_KEY_REGIST_DEL_TIMES = "regist_print_del_times";
        /// <summary>
        /// {query_parameter_key: 新規登録機能におけるキャンセル回数}
        /// </summary>
        public const string EVENT_KEY_REGIST_CANCEL = "regist_print_cancel";

        /// <summary>
        /// {query_parameter_value: 【カテゴリ】}
        /// </summary>
        public const string EVENT_ITEM_VALUE_CHILD_NOTHING = "なし";
        /// <summary>
        /// プリント詳細：41.1.3
        /// </summary>
        public const string VIEW_ID_41_1_3 = "41.1.3";
        /// <summary>
        /// プリント詳細：プリント
        /// </summary>
        public const string VIEW_NAME_PRINT_DETAIL = "print_detail";
        /// <summary>
        /// イベント名: プリント詳細 重要化ボタンON
        /// </summary>
        public const string EVENT_NAME_IMPORTANT_ON = "event_print_detail_important_on";
        /// <summary>
        /// イベント名: プリント詳細 重要化ボタンOFF
        /// </summary>
        public const string EVENT_NAME_IMPORTANT_OFF = "event_print_detail_important_off";
        /// <summary>
        /// プリント写真確認画面：41.1.6
        /// </summary>
        public const string VIEW_ID_41_1_6 = "41.1.6";
        /// <summary>
        /// プリント写真確認画面：プリント写真確認
        /// </summary>
        public const string VIEW_NAME_PRINT_PHOTO_CONF = "print_photo_conf";
        /// <summary>
        /// イベント名: 再撮影ボタンタップ
        /// </summary>
        public const string EVENT_NAME_PHOTO_CONF_RETAKE = "event_photo_conf_retake";
        /// <summary>
        /// プリント写真詳細画面：41.1.7
        /// </summary>
        public const string VIEW_ID_41_1_7 = "41.1.7";
        /// <summary>
        /// プリント写真詳細画面：プリント写真詳細
        /// </summary>
        public const string VIEW_NAME_PRINT_PHOTO_DETAIL = "print_photo_detail";
        /// <summary>
        /// イベント名: 再撮影ボタンタップ
        /// </summary>
        public const string EVENT_NAME_PHOTO_RETAKE = "event_photo_detail_retake";
        /// <summary>
        /// イベント名: 再選択ボタンタップ
        /// </summary>
        public const string EVENT_NAME_PHOTO_RESELECT = "event_photo_detail_reselect";
        /// <summary>
        /// イベント名: 画像削除ボタンタップ
        /// </summary>
        public const string EVENT_NAME_PHOTO_DEL = "event_photo_detail_del";
        /// <summary>
        /// {query_parameter_key: 写真詳細機能からのプリント削除数}
        /// </summary>
        public const string EVENT_KEY_PHOTO_DEL_NUM = "detail_photo_del_num";
        /// <summary>
        /// {query_parameter_key: 写真詳細機能からのプリント削除シート数}
        /// </summary>
        public const string EVENT_KEY_PHOTO_DEL_SHEET = "detail_photo_del_sheets";
        /// <summary>
        /// {query_parameter_key: 写真詳細機能からのプリント削除回数}
        /// </summary>
        public const string EVENT_KEY_PHOTO_DEL_TIMES = "detail_photo_del_times";
        /// <summary>
        /// タグ登録画面：41.1.8
        /// </summary>
        public const string VIEW_ID_41_1_8 = "41.1.8";
        /// <summary>
        /// タグ登録画面：プリントタグ新規登録
        /// </summary>
        public const string VIEW_NAME_PRINT_TAG_REGIST = "print_tag_regist";
        /// <summary>
        /// イベント名: タグ追加
        /// </summary>
        public const string EVENT_NAME_TAG_ADD = "event_tag_add";
        /// <summary>
        /// タグ管理画面：41.1.9
        /// </summary>
        public const string VIEW_ID_41_1_9 = "41.1.9";
        /// <summary>
        /// タグ管理画面：プリントタグ管理
        /// </summary>
        public const string VIEW_NAME_PRINT_TAG_DEL = "print_tag_del";
        /// <summary>
        /// イベント名: タグ削除
        /// </summary>
        public const string EVENT_NAME_TAG_DEL = "event_tag_del";
        /// <summary>
        /// プリント検索画面：41.1.10
        /// </summary>
        public const string VIEW_ID_41_1_10 = "41.1.10";
        /// <summary>
        /// プリント検索画面：プリント絞り込み
        /// </summary>
        public const string VIEW_NAME_PRINT_SEARCH = "print_search";
        /// <summary>
        /// プリント管理トップページ {イベント名: プリント絞り込みの実施}
        /// </summary>
        public const string EVENT_NAME_SEARCH_TAG = "event_search_tag";
        /// <summary>
        /// {query_parameter_key: 検索機能におけるタグ絞り込みの実施状況}
        /// </summary>
        public const string EVENT_KEY_SEARCH_FILTER_TAG = "search_filter_tag";
        /// <summary>
        /// {query_parameter_value: 【カテゴリ】}
        /// </summary>
        public const string EVENT_ITEM_VALUE_WITH_TAG = "タグあり";
        /// <summary>
        /// {query_parameter_value: 【カテゴリ】}
        /// </summary>
        public const string EVENT_ITEM_VALUE_NON_TAG = "タグなし";
        /// <summary>
        /// {query_parameter_value: 【カテゴリ】}
        /// </summary>
        public const string EVENT_ITEM_VALUE_IMPORTANT = "重要";
        /// <summary>
        /// {query_parameter_value: 【カテゴリ】}
        /// </summary>
        public const string EVENT_ITEM_VALUE_POINT = "・";

        /// <summary>
        /// プリント管理_プリント管理設定画面 イベント記録用
        /// </summary>
        public const string VIEW_ID_41_1_11 = "41.1.11";
        /// <summary>
        /// プリント管理_プリント管理設定画面 イベント記録用
        /// </summary>
        public const string VIEW_NAME_PRINT_SETTING = "print_setting";
        /// <summary>
        /// プリント管理_プリント管理設定画面: プリント日付リマインド通知をONに変更 イベント記録用
        /// </summary>
        public const string EVENT_NAME_SETTING_ON = "event_print_setting_on";
        /// <summary>
        /// プリント管理_プリント管理設定画面: プリント日付リマインド通知をOFFに変更 イベント記録用
        /// </summary>
        public const string EVENT_NAME_SETTING_OFF = "event_print_setting_off";

        /// <summary>
        /// プリント管理_プリント管理設定画面 イベント用記録リマインド通知登録IDを＋１したときの表示変更
        /// </summary>
        public const string EVENT_ITEM_VALUE_PLUS_ONE = "+1";

        #region デフォルトタグ定数

        /// <summary>
        /// プリント管理:デフォルトタグ:学校
        /// </summary>
        public const string DEFAULT_TAG_SCHOOL = "学校";
        /// <summary>
        /// プリント管理:デフォルトタグ:園
        /// </summary>
        public const string DEFAULT_TAG_SONO = "園";
        /// <summary>
        /// プリント管理:デフォルトタグ:塾
        /// </summary>
        public const string DEFAULT_TAG_PRIVATE_CLASS = "塾";
        /// <summary>
        /// プリント管理:デフォルトタグ:習い事
        /// </summary>
        public const string DEFAULT_TAG_LESSON = "習い事";
        /// <summary>
        /// プリント管理:デフォルトタグ:テスト
        /// </summary>
        public const string DEFAULT_TAG_TEST = "テスト";
        /// <summary>
        /// プリント管理:デフォルトタグ:提出物
        /// </summary>
        public const string DEFAULT_TAG_SUBMMISION_DOCUMENT = "提出物";
        /// <summary>
        /// プリント管理:デフォルトタグ:年間行事
        /// </summary>
        public const string DEFAULT_TAG_ANNUAL_EVENT = "年間行事";
        /// <summary>
        /// プリント管理:デフォルトタグ:キャンペーン
        /// </summary>
        public const string DEFAULT_TAG_CAMPAIGN = "キャンペーン";
        #endregion

        /// <summary>
        /// すべて
        /// </summary>
        public static readonly string WORD_ALL = "すべて";
        /// <summary>
        /// 更新促すポップアップタイトル
        /// </summary>
        public static readonly string UPDATING_APP_POPUP_TITLE = "更新のお知らせ";
        /// <summary>
        /// 「アプリを開く」ボタンラベル
        /// </summary>
        public static readonly string UPDATING_APP_POPUP_ACCEPT = "今すぐアップデート";
        /// <summary>
        /// ストアでアップデートできない場合はこちら($ラベル)
        /// </summary>
        public static readonly string UPDATING_APP_POPUP_CANNOT_UPDATE_ON_STORE = "ストアでアップデートできない場合はこちら";
        /// <summary>
        /// ストアでアップデートできない場合はこちら遷移先URL
        /// </summary>
        public static readonly string URL_UPDATING_APP_POPUP_CANNOT_UPDATE_ON_STORE = "https://faq.corp.example/faq/show/70458?site_domain=help";
        /// <summary>
        /// 「つづける」ボタンラベル
        /// </summary>
        public static readonly string UPDATING_APP_POPUP_REJECT = "今はしない";
        /// <summary>
        /// 更新促すポップアップコメント 強制
        /// </summary>
        public static readonly string UPDATING_APP_POPUP_FORCE_COMMENT =
            "新しいバージョンのアプリが公開されています。最新版に更新してください。";
        /// <summary>
        /// 更新促すポップアップコメント 通知
        /// </summary>
        public static readonly string UPDATING_APP_POPUP_NOTIFY_COMMENT =
            "新しいバージョンのアプリが公開されています。最新版に更新してください。";
        /// <summary>
        /// 更新促すポップアップタイトル
        /// </summary>
        public static readonly string REGISTERED_CHILD_POPUP_TITLE = "お子さまの登録が完了しました";
        /// <summary>
        /// 更新促すポップアップコメント 通知
        /// </summary>
        public static readonly string REGISTERED_CHILD_POPUP_COMMENT =
            "お子さまを追加で登録しますか？";
        /// <summary>
        /// 「次のお子さまを登録」ボタンラベル
        /// </summary>
        public static readonly string REGISTERED_CHILD_POPUP_ACCEPT = "追加登録";
        /// <summary>
        /// 「アカウント削除確認」ポップアップタイトル
        /// </summary>
        public static readonly string DELETE_ACCOUNT_POPUP_TITLE = "アカウント削除しますか？";
        /// <summary>
        /// 「アカウント削除確認」ポップアップコメント
        /// </summary>
        public static readonly string DELETE_ACCOUNT_POPUP_COMMENT =
            "本アプリのご利用ができなくなります。\n本当に削除してよろしいでしょうか。";
        /// <summary>
        /// 「子供削除確認」ポップアップタイトル
        /// </summary>
        public static readonly string DELETE_CHILD_POPUP_TITLE = "お子さま情報を削除してよろしいでしょうか？";
        /// <summary>
        /// 「子供削除確認」ポップアップコメント
        /// </summary>
        public static readonly string DELETE_CHILD_POPUP_COMMENT =
            "再度連携する場合は、会員番号とパスワードの登録が必要になります。";
        /// <summary>
        /// 「ログアウト確認」ポップアップタイトル
        /// </summary>
        public static readonly string SIGN_OUT_POPUP_TITLE = "ログアウトしますか？";
        /// <summary>
        /// 「ログアウト確認」ポップアップコメント
        /// </summary>
        public static readonly string SIGN_OUT_POPUP_COMMENT =
            "再利用するにはログインが必要です。\n ログアウトしてもよろしいでしょうか。";
        /// <summary>
        /// 「ログアウト確認」ポップアップ ボタンラベル
        /// </summary>
        public static readonly string SIGN_OUT_POPUP_ACCEPT = "ログアウト";
        /// <summary>
        /// 「ログアウト確認」ポップアップ 共通メッセージ
        /// </summary>
        public static readonly string LOGIN_TRANSITION_MESSAGE =
            "お子さま情報や情報設定いただいた内容は、これからログインするアカウントで登録されている内容に更新します。";

        /// <summary>
        /// URLエラーポップアップタイトル
        /// </summary>
        public static readonly string URL_ERROR_POPUP_TITLE = "エラー";

        /// <summary>
        /// URLエラーポップアップコメント
        /// </summary>
        public static readonly string URL_ERROR_POPUP_COMMENT = "ページが見つかりません";

        /// <summary>
        /// 学年選択エラーポップアップタイトル
        /// </summary>
        public static readonly string SCHOOL_YEAR_ERROR_POPUP_TITLE = "学年の登録が必要です";

        /// <summary>
        /// 学年選択エラーポップアップコメント
        /// </summary>
        public static readonly string SCHOOL_YEAR_ERROR_POPUP_COMMENT = "ご利用するにはお子さまの学年登録が必要です。学年登録しますか？";

        /// <summary>
        /// 子供情報エラーポップアップタイトル
        /// </summary>
        public static readonly string CHILD_INFO_ERROR_POPUP_TITLE = "子どもの登録が必要です";

        /// <summary>
        /// 子供情報エラーポップアップコメント
        /// </summary>
        public static readonly string CHILD_INFO_ERROR_POPUP_COMMENT = "ご利用するには子どもの登録が必要です。\n 子どもを登録しますか？";

        /// <summary>
        /// アカウント登録ポップアップタイトル
        /// </summary>
        public static readonly string ACCOUNT_REGISTRATION_POPUP_TITLE = "アカウント登録が必要です";

        /// <summary>
        /// アカウント登録エラーポップアップコメント
        /// </summary>
        public static readonly string ACCOUNT_REGISTRATION_POPUP_COMMENT =
            "これより先に進むにはアプリのアカウント登録をしてください。";

        /// <summary>
        /// 既存会員限定エラーポップアップタイトル
        /// </summary>
        public static readonly string MEMBER_ONLY_POPUP_TITLE = "こどもちゃれんじ・進研ゼミ\n会員限定サービスです";

        /// <summary>
        /// 既存会員限定エラーポップアップコメント
        /// </summary>
        public static readonly string MEMBER_ONLY_POPUP_COMMENT =
            "これより先に進むには\n 会員情報を連携してください。";

        /// <summary>
        /// アカウント登録と会員情報連携エラーポップアップコメント
        /// </summary>
        public static readonly string ACCOUNT_AND_MEMBER_POPUP_COMMENT =
            "これより先に進むにはアプリのアカウント登録と会員情報連携が必要です。";

        /// <summary>
        /// アカウント登録警告ポップアップタイトル
        /// </summary>
        public static readonly string ACCOUNT_ALREADY_REGISTERED_TITLE = "アカウント登録済みです。";

        /// <summary>
        /// アカウント登録警告ポップアップメッセージ
        /// </summary>
        public static readonly string ACCOUNT_ALREADY_REGISTERED_MESSAGE = "再度ログインをお願いします。";
        /// <summary>
        /// 確認用ポップアップ ボタンラベル はい
        /// </summary>
        public static readonly string POPUP_ACCEPT = "はい";
        /// <summary>
        /// 確認用ポップアップ ボタンラベル いいえ
        /// </summary>
        public static readonly string POPUP_REJECT = "いいえ";
        /// <summary>
        /// 確認用ポップアップ ボタンラベル OK
        /// </summary>
        public static readonly string POPUP_OK = "OK";
        /// <summary>
        /// 確認用ポップアップ ボタンラベル 設定する
        /// </summary>
        public static readonly string POPUP_SETTINGS = "設定する";

        /// <summary>
        /// 確認用ポップアップ ボタンラベル アカウント登録
        /// </summary>
        public static readonly string POPUP_REGIST_ACCOUNT = "アカウント登録\u200B";

        /// <summary>
        /// 確認用ポップアップ ボタンラベル 閉じる
        /// </summary>
        public static readonly string POPUP_CLOSE = "閉じる";

        /// <summary>
        /// 確認用ポップアップ ボタンラベル 削除
        /// </summary>
        public static readonly string POPUP_DELETION = "削除";

        /// <summary>
        /// 確認用ポップアップ ボタンラベル 許可しない
        /// </summary>
        public static readonly string POPUP_DISAGREE = "許可しない";

        /// <summary>
        /// 更新完了メッセージ
        /// </summary>
        public static readonly string DELIVERYINFO_UPDATE_SUCCESS_MESSAGE = "情報設定を更新しました。";

        /// <summary>
        /// エラーポップアップコメント
        /// </summary>
        public static readonly string DELIVERYINFO_ERROR_POPUP_COMMENT = "設定に失敗しました。";

        /// <summary>
        /// パスワード更新成功メッセージ
        /// </summary>
        public static readonly string PASSWORD_UPDATE_SUCCESS_MESSAGE = "パスワードを登録完了しました。";

        /// <summary>
        /// メールアドレス更新成功メッセージ
        /// </summary>
        public static readonly string EMAIL_CREATE_SUCCESS_MESSAGE = "メールアドレスを登録しました。";

        /// <summary>
        /// メールアドレス更新成功メッセージ
        /// </summary>
        public static readonly string EMAIL_UPDATE_SUCCESS_MESSAGE = "メールアドレスを変更しました。";

        /// <summary>
        /// 電話番号更新成功メッセージ
        /// </summary>
        public static readonly string PHONE_UPDATE_SUCCESS_MESSAGE = "電話番号を変更しました。";

        /// <summary>
        /// SMSコード入力 入力チェックメッセージ 入力必須
        /// </summary>
        public static readonly string SMSCODE_VALIDATION_REQUIRED_ERROR = "SMSコードを入力してください";

        /// <summary>
        /// 通知設定 入力チェックメッセージ ユーザID入力必須エラー
        /// </summary>
        public static readonly string USERID_VALIDATION_REQUIRED_ERROR = "携帯電話番号を入力してください";

        /// <summary>
        /// 通知設定 入力チェックメッセージ ユーザID形式エラー
        /// </summary>
        public static readonly string USERID_VALIDATION_FORMAT_ERROR = "正しい携帯電話番号を入力してください";

        /// <summary>
        /// 通知設定※未登録エラー時入力チェックメッセージ
        /// </summary>
        public static readonly string USERID_VALIDATION_UNREGISTERED_ERROR = "登録されているユーザIDと異なります";

        /// <summary>
        /// 通知設定 入力チェックメッセージ 電話番号入力必須
        /// </summary>
        public static readonly string PHONE_VALIDATION_REQUIRED_ERROR = "電話番号を入力してください";

        /// <summary>
        /// 通知設定 入力チェックメッセージ 電話番号形式
        /// </summary>
        public static readonly string PHONE_VALIDATION_FORMAT_ERROR = "携帯電話の番号を入力してください";

        /// <summary>
        /// 通知設定 入力チェックメッセージ 電話番号不一致
        /// </summary>
        public static readonly string PHONE_VALIDATION_MATCH_ERROR = "現在の電話番号と同じです";

        /// <summary>
        /// 通知設定 入力チェックメッセージ 電話番号不一致
        /// </summary>
        public static readonly string PHONE_VALIDATION_MISMATCH_ERROR = "電話番号が一致しません";

        /// <summary>
        /// 電話番号入力間違い上限ポップアップタイトル
        /// </summary>
        public static readonly string PHONE_UPPER_LIMIT_ERROR_TITLE = "電話番号の入力間違いが一定回数を超えました。";

        /// <summary>
        /// 電話番号不正ポップアップタイトル
        /// </summary>
        public static readonly string PHONE_INVALID_ERROR = "不正な電話番号です";

        /// <summary>
        /// パスワード 入力チェックメッセージ 入力必須
        /// </summary>
        public static readonly string PASSWORD_VALIDATION_REQUIRED_ERROR = "パスワードを入力してください";

        /// <summary>
        /// パスワード 入力チェックメッセージ フォーマット
        /// </summary>
        public static readonly string PASSWORD_VALIDATION_FORMAT_ERROR = "正しい書式のパスワードではありません";

        /// <summary>
        /// パスワード 入力チェックメッセージ 不一致
        /// </summary>
        public static readonly string PASSWORD_VALIDATION_MISMATCH_ERROR = "パスワードが一致しません";

        /// <summary>
        /// パスワード 入力チェックメッセージ 不一致
        /// </summary>
        public static readonly string PASSWORD_VALIDATION_AUTH_ERROR = "現在のパスワードが正しくありません";

        /// <summary>
        /// ID、パスワード認証エラーメッセージ
        /// </summary>
        public static readonly string ID_PASSWORD_VALIDATION_ERROR = "ID、またはパスワードが正しくありません";

        /// <summary>
        /// 通知設定 入力チェックメッセージ メールアドレス入力必須
        /// </summary>
        public static readonly string EMAIL_VALIDATION_REQUIRED_ERROR = "メールアドレスを入力してください";

        /// <summary>
        /// 通知設定 入力チェックメッセージ メールアドレス形式
        /// </summary>
        public static readonly string EMAIL_VALIDATION_FORMAT_ERROR = "正しいメールアドレスを入力してください";

        /// <summary>
        /// 通知設定 入力チェックメッセージ メールアドレス不一致
        /// </summary>
        public static readonly string EMAIL_VALIDATION_MISMATCH_ERROR = "メールアドレスが一致しません";

        /// <summary>
        /// 通知設定 入力チェックメッセージ メールアドレス不一致
        /// </summary>
        public static readonly string EMAIL_VALIDATION_MATCH_ERROR = "現在のメールアドレスと同じです";

        /// <summary>
        /// メールアドレス入力間違い上限ポップアップタイトル
        /// </summary>
        public static readonly string EMAIL_UPPER_LIMIT_ERROR_TITLE = "メールアドレスの入力間違いが一定回数を超えました";

        /// <summary>
        /// 登録済メールアドレス
        /// </summary>
        public static readonly string EMAIL_DUPLICATE_ERROR_TITLE = "ご利用中のメールアドレスです";

        /// <summary>
        /// 登録済メールアドレス
        /// </summary>
        public static readonly string EMAIL_DUPLICATE_ERROR_MESSAGE = string.Empty;

        /// <summary>
        /// 不正メールアドレス
        /// </summary>
        public static readonly string EMAIL_INVALID_ERROR = "不正なメールアドレスです";

        /// <summary>
        /// 通信エラー時ダイアログ
        /// </summary>
        public static readonly string COMMUNICATION_ERROR_TITLE = "通信エラー";

        /// <summary>
        /// 通信エラー時ダイアログ
        /// </summary>
        public static readonly string COMMUNICATION_ERROR_MESSAGE = "通信エラーが発生しました。通信環境が良いところで再度試してみてください。";

        /// <summary>
        /// 郵便番号入力チェック(未入力)
        /// </summary>
        public static readonly string ZIPCODE_VALIDATION_REQUIRED_ERROR = "郵便番号を入力してください";

        /// <summary>
        /// 郵便番号 入力チェックメッセージ 郵便番号
        /// </summary>
        public static readonly string ZIPCODE_ERROR_MESSAGE = "正しい郵便番号を入力してください";

        /// <summary>
        /// 郵便番号入力チェック(フォーマット)
        /// </summary>
        public static readonly string ZIPCODE_VALIDATION_FORMAT_ERROR = "半角数字のみで入力してください";

        /// <summary>
        /// 会員番号入力チェック(未入力)
        /// </summary>
        public static readonly string MEMBERSHIP_VALIDATION_REQUIRED_ERROR = "会員番号を入力してください";

        /// <summary>
        /// 会員番号入力チェック(フォーマット)
        /// </summary>
        public static readonly string MEMBERSHIP_VALIDATION_FORMAT_ERROR = "正しい会員番号を入力してください";

        /// <summary>
        /// 会員番号連携 連携済み警告 タイトル
        /// </summary>
        public static readonly string TITLE_DUPLICATED_CHILD_MEMBER = "すでに同じ会員番号が連携されています";

        /// <summary>
        /// 会員番号連携 連携済み警告 メッセージ
        /// </summary>
        public static readonly string MESSAGE_DUPLICATED_CHILD_MEMBER = "このまま連携した場合、すでにご登録済のお子さま情報が更新されます";

        /// <summary>
        /// 会員番号連携 連携済み警告 ボタンラベル
        /// </summary>
        public static readonly string ACCEPT_DUPLICATED_CHILD_MEMBER = "会員番号を連携する";

        /// <summary>
        /// 子供情報入力エラーメッセージ 入力必須
        /// </summary>
        public static readonly string NICKNAME_VALIDATION_REQUIRED_ERROR = "お子さまの表示名を入力してください";

        /// <summary>
        /// 子供情報入力エラーメッセージ フォーマット
        /// </summary>
        public static readonly string NICKNAME_VALIDATION_FORMAT_ERROR = "登録できない文字が存在します";

        /// <summary>
        /// 子供情報入力エラーメッセージ 入力必須
        /// </summary>
        public static readonly string LASTNAME_VALIDATION_REQUIRED_ERROR = "名字を入力してください";

        /// <summary>
        /// 子供情報入力エラーメッセージ 入力必須
        /// </summary>
        public static readonly string FIRSTNAME_VALIDATION_REQUIRED_ERROR = "名前を入力してください";

        /// <summary>
        /// 子供情報入力エラーメッセージ 入力必須
        /// </summary>
        public static readonly string NAMEKANA_VALIDATION_REQUIRED_ERROR = "入力してください";

        /// <summary>
        /// 子供情報入力エラーメッセージ フォーマット
        /// </summary>
        public static readonly string NAMEKANA_VALIDATION_FORMAT_ERROR = "ひらがなをご入力ください";

        /// <summary>
        /// 子供情報入力チェックメッセージ 住所未選択時
        /// </summary>
        public static readonly string SELECT_ADDRESS_VALIDATION_REQUIRED_ERROR = "住所を選択してください";

        /// <summary>
        /// 子供情報入力チェックメッセージ 住所未入力時
        /// </summary>
        public static readonly string ENTER_ADDRESS_VALIDATION_REQUIRED_ERROR = "住所を入力してください";

        /// <summary>
        /// 子供情報入力チェックメッセージ 全角入力時
        /// </summary>
        public static readonly string ENTER_ADDRESS_VALIDATION_FULLWIDTH_ERROR = "全角で入力してください";

        /// <summary>
        /// セッション切れタイトル
        /// </summary>
        public static readonly string SESSION_ERROR_TITLE = "セッションの有効期限が過ぎました";

        /// <summary>
        /// セッション切れコメント
        /// </summary>
        public static readonly string SESSION_ERROR_MESSAGE = "再度ログインをお願いします";

        /// <summary>
        /// SMS認証入力間違い上限ポップアップタイトル
        /// </summary>
        public static readonly string SMS_LIMIT_ERROR_TITLE = "確認コードの入力間違いが一定回数を超えました。";

        /// <summary>
        /// SMS認証コード不正ポップアップタイトル
        /// </summary>
        public static readonly string SMS_INVALID_ERROR = "確認コードが正しくありません";

        /// <summary>
        /// 入力間違い上限 共通文言
        /// </summary>
        public static readonly string LIMIT_ERROR_MESSAGE = "しばらくしてから再度お試しください";

        /// <summary>
        /// 認証NGタイトル
        /// </summary>
        public static readonly string LOGIN_NG_TITLE = "ログインできませんでした";

        /// <summary>
        /// 認証NG文言
        /// </summary>
        public static readonly string LOGIN_NG_MESSAGE = "ユーザーID、またはパスワードが正しくありません。";

        /// <summary>
        /// 登録失敗エラーポップアップコメント
        /// </summary>
        public static readonly string CREATE_ERROR_MESSAGE = "登録に失敗しました。";

        /// <summary>
        /// 変更失敗エラーポップアップコメント
        /// </summary>
        public static readonly string UPDATE_ERROR_MESSAGE = "変更に失敗しました。";

        /// <summary>
        /// 認証失敗エラーポップアップコメント
        /// </summary>
        public static readonly string COOPERATION_ERROR_MESSAGE = "認証に失敗しました。";

        /// <summary>
        /// 読み込みエラーポップアップコメント
        /// </summary>
        public static readonly string LOADING_ERROR_MESSAGE = "読み込みに失敗しました。";
        /// <summary>
        /// download失敗エラーポップアッチャー
        /// </summary>
        public static readonly string DOWNLOAD_ERROR_MESSAGE =
            "ダウンロードに失敗しました。通信環境が良い場所で再度試してください";
        /// <summary>
        /// ネットワークドライブのアクセスエラータイトル
        /// </summary>
        public static readonly string DOWNLOAD_PERMISSION_ERROR_TITLE = "エラー";
        /// <summary>
        /// ネットワークドライブのアクセスエラー
        /// </summary>
        public static readonly string DOWNLOAD_PERMISSION_ERROR_MESSAGE =
            "ストレージへのアクセス権がありません。端末の設定から本アプリへアクセス許可をしてください。";

        /// <summary>
        /// 目のアイコンボタン_表示
        /// </summary>
        public static readonly string EYE_BUTTON_DISPLAY = "表示";
        /// <summary>
        /// 目のアイコンボタン_非表示
        /// </summary>
        public static readonly string EYE_BUTTON_HIDE = "非表示";

        /// <summary>
        /// 子ども登録ボタンラベル
        /// </summary>
        public static readonly string CHILD_REGISTRATION = "子ども登録";
        /// <summary>
        /// 会員情報連携ボタンラベル
        /// </summary>
        public static readonly string MEMBER_ID_REGISTRATION = "会員情報を連携";
        /// <summary>
        /// 登録ボタンラベル
        /// </summary>
        public static readonly string REGISTRATION = "登録";
        /// <summary>
        /// キャンセルボタンラベル
        /// </summary>
        public static readonly string CANCEL = "キャンセル";
        /// <summary>
        /// 「今はしない」ボタンラベル
        /// </summary>
        public static readonly string DONT_DO_IT_NOW = "今はしない";

        /// <summary>
        /// 未連携メッセージ
        /// </summary>
        public static readonly string ATTEND = "会員情報を連携いただくと、会員サービスをスムーズにご利用いただけます";
        /// <summary>
        /// Message paired with ATTEND above: ATTEND asks the user to link member information, while
        /// this one asks them to register their child's details, citing smoother campaign sign-ups
        /// later.
        /// </summary>
        public static readonly string NOT_ATTEND = "お子さま情報を登録いただくと、キャンペーンのお申し込みなどが今後スムーズに行えます";

        /// <summary>
        /// 学習状況画面遷移後モーダルメッセージ
        /// </summary>
        public static readonly string MESSAGE_LEARNING_STATE_MODAL =
            "Webサイトに遷移します。チュートリアルが何度も表示される場合には、ブラウザの設定をご確認ください。";
        /// <summary>
        /// 学習状況画面遷移後モーダルメッセージ(リンク文言)
        /// </summary>
        public static readonly string MESSAGE_LINK_LEARNING_STATE_MODAL = "ブラウザ設定について";
        /// <summary>
        /// 学習状況画面遷移後モーダルメッセージリンク先URL
        /// </summary>
        public static readonly string URL_LEARNING_STATE_CAUTION_MODAL = "https://faq.corp.example/faq/show/67316?site_domain=help";
        /// <summary>
        /// ご利用いただけないサービスがあるモーダルメッセージ
        /// </summary>
        public static readonly string MESSAGE_SERVICE_STATE_MODAL = "これより先、アプリではご利用いただけないサービスがございます。詳しくは下記をご参照ください。";
        /// <summary>
        /// ご利用いただけないサービスがあるモーダルメッセージ（リンク文言）
        /// </summary>
        public static readonly string MESSAGE_LINK_SERVICE_STATE_MODAL = "ご利用いただけないサービスの詳細";
        /// <summary>
        /// ご利用いただけないサービスがあるモーダルメッセージリンク先URL
        /// </summary>
        public static readonly string URL_SERVICE_STATE_CAUTION_MODAL = "https://faq.corp.example/faq/show/66553?site_domain=help";
        /// <summary>
        /// つながるトーク告知メッセージ
        /// </summary>
        public static readonly string TITLE_CONNECTION_TALK = "チャレンジタッチをご受講のかたのサービスです";
        /// <summary>
        /// つながるトーク告知メッセージ
        /// </summary>
        public static readonly string MESSAGE_CONNECTION_TALK = "ご契約の状況によっては利用できない場合がございます。";
        /// <summary>
        /// まなびライブラリーモーダルリンク
        /// </summary>
        public static readonly string MESSAGE_MANABI_LIBRARY_MODAL =
            "まなびライブラリーに移動します。\u200B\nアプリからは動画 ・音楽などの視聴ができません。ご了承ください。";

        /// <summary>
        /// 登録状況{1：アンケート基本画面}
        /// </summary>
        public static readonly string REGISTER_STATUS_ENQUETE = "1";
        /// <summary>
        /// 登録状況{2：未会員情報連携画面}
        /// </summary>
        public static readonly string REGISTER_STATUS_NOT_MEMBER = "2";
        /// <summary>
        /// 登録状況{3：会員情報連携画面}
        /// </summary>
        public static readonly string REGISTER_STATUS_MEMBER = "3";
        /// <summary>
        /// 登録状況{4：島倉専用画面}
        /// </summary>
        public static readonly string REGISTER_STATUS_SHIMAKURA = "4";

        /// <summary>
        /// キッズカレッジ遷移失敗エラーポップアップタイトル
        /// </summary>
        public static readonly string KIDS_COLLEGE_TRANSITION_ERROR_TITLE = "進研ゼミこども大学";
        /// <summary>
        /// キッズカレッジ遷移失敗エラーポップアップメッセージ
        /// </summary>
        public static readonly string KIDS_COLLEGE_TRANSITION_ERROR_MESSAGE = "ただいまメンテナンス中です。";

        /// <summary>
        /// ブルー
        /// </summary>
        public static readonly string COLOR_ZENVILIA_BLUE = "#0075C1";
        /// <summary>
        /// レッド
        /// </summary>
        public static readonly string COLOR_ZENVILIA_RED = "#E7390E";
        /// <summary>
        /// イエロー
        /// </summary>
        public static readonly string COLOR_ZENVILIA_YELLOW = "#E5A600";
        /// <summary>
        /// 薄いグレー
        /// </summary>
        public static readonly string COLOR_FRAME_BORDER = "#DDDDDD";
        /// <summary>
        /// 白
        /// </summary>
        public static readonly string COLOR_WHITE = "#FFFFFF";
        /// <summary>
        /// グレー
        /// </summary>
        public static readonly string COLOR_GRAY = "#333333";
        /// <summary>
        /// 目のアイコンファイル名 表示画像
        /// </summary>
        public static readonly string IMAGE_OPEN_EYE = "open_eye.png";
        /// <summary>
        /// 目のアイコンファイル名 非表示画像
        /// </summary>
        public static readonly string IMAGE_CLOSE_EYE = "close_eye.png";
        /// <summary>
        /// プリント管理:星ボタン アクティブ
        /// </summary>
        public static readonly string ACTIVE_PRIORITY = "print_star.png";

        /// <summary>
        /// プリント管理:星ボタン インアクティブ
        /// </summary>
        public static readonly string INACTIVE_PRIORITY = "print_star_off.png";
        /// <summary>
        /// Wave9_よくある質問遷移URL
        /// </summary>
        public static readonly string URL_FAQ = "https://faq.corp.example/faq/show/23022?site_domain=plus";
        /// <summary>
        /// Wave9_続けて子ども情報変更FAQ遷移URL
        /// </summary>
        public static readonly string URL_CHANGE_CHILD_INFO = "https://faq.corp.example/faq/show/61480?site_domain=help";
        /// <summary>
        /// 講座登録手続き専用ページ遷移用パス
        /// </summary>
        public static readonly string URL_PROCEDURE_PAGE_PATH = "/m01/p/m/b11z10/z100010/top";
        /// <summary>
        /// 未会員用お客様センター電話番号
        /// </summary>
        public static readonly string NUM_PHONE_FOR_NOT_MEMBER = "tel:0120000000";
        /// <summary>
        /// プライバシーポリシーリンク
        /// </summary>
        public static readonly string URL_PERS0NAL_INFO = "https://www.corp.example/privacy/";
        /// <summary>
        /// お客様センターリンク
        /// </summary>
        public static readonly string URL_CUSTOMER = "https://www.corp.example/customer/";
        /// <summary>
        /// ショートメッセージサービス FAQリンク
        /// </summary>
        public static readonly string URL_SMS_FAQ="https://faq.corp.example/category/show/5390?site_domain=help";
        /// <summary>
        /// まなびライブラリーURL
        /// </summary>
        public static readonly string URL_MANABI_LIBRARY = "https://library.members.example/member/sp/";
        /// <summary>
        /// つながるトーク遷移URL
        /// </summary>
        public static readonly string URL_CONNECTION_TALK= $"https://{App.AppConfigs.ShogakuDomain}/tsunagaru/talk/";
        /// <summary>
        /// ディープリンクで開かれた際に詳細画面遷移処理を行わない条件
        /// （完全一致）
        /// </summary>
        public static readonly string PERFECT_MATCH_DIR_PLUS_APP= "/plus_app/member/top/";
        /// <summary>
        /// ディープリンクで開かれた際に詳細画面遷移処理を行わない条件
        /// (前方一致）
        /// </summary>
        public static readonly string PREFIX_MATCH_DIR_PLUS_APP= "/plus_app/member/top/?";
        /// <summary>
        /// WebViewのUserAgentを増やすときの文字列
        /// </summary>
        public static readonly string ADD_USER_AGENT_STRING = " zenvilia-manabi/";
        /// <summary>
        /// DebugログのTag
        /// </summary>
        public static readonly string DebugTag = "XamarinNotify";
        /// <summary>
        /// プッシュ通知を購読するデフォルトのタグ
        /// </summary>
        public static string[] SubscriptionTags { get; set; } = new string[] { "default" };
        /// <summary>
        /// I_の接頭辞を持つタグはインタレストジャンル（趣味嗜好）フラグとして扱われる
        /// </summary>
        public static readonly string TagInterestPrefix = "I_";
        /// <summary>
        /// SC_の接頭辞を持つタグは子供情報を学年にして扱われる
        /// </summary>
        public static readonly string TagSchoolYearTypePrefix = "SC_";
        /// <summary>
        /// ST_の接頭辞を持つタグは講座の情報として扱われる
        /// </summary>
        public static readonly string TagStyleTypePrefix = "ST_";
        /// <summary>
        /// P_の接頭辞を持つタグは子供情報の住んでいる都道府県として扱われる
        /// </summary>
        public static readonly string TagPrefectureTypePrefix = "P_";
        /// <summary>
        /// 旧会員かどうかを送るタグ
        /// </summary>
        public static readonly string TagFormerMemberFlag = "ST_FM";
        /// <summary>
        ///  旧会員かどうかを表すフラグ
        /// </summary>
        public static readonly string FlagOfFormerMember = "1";
        /// <summary>
        /// FCM用のテンプレート
        /// </summary>
        public static string FCMTemplateBody { get; set; } = "{\"data\":{\"message\":\"$(messageParam)\"}}";
        /// <summary>
        /// APN用のテンプレート
        /// </summary>
        public static string APNTemplateBody { get; set; } = "{\"aps\":{\"alert\":\"$(messageParam)\"}}";

        /// <summary>
        /// 診断システム セッションキー
        /// </summary>
        public static readonly string  SHINDAN_SESSION_KEY = "p_key";
        /// <summary>
        /// Cookieキー（認証区分）
        /// </summary>
        public static readonly string COOKIE_KEY_AUTH_FLAG = "p_flag";
        /// <summary>
        /// Cookieキー（認証済保護者）
        /// </summary>
        public static readonly string COOKIE_VALUE_AUTH_PARENT = "p";
        /// <summary>
        /// Cookieキー（保護者ID）
        /// </summary>
        public static readonly string COOKIE_KEY_NO_AUTH_PARENT = "noau_papp_id";
        /// <summary>
        /// プリント管理タグ機能： カメラ共通メソッド未対応の撮影画像データのみ連携されていることを示す
        /// </summary>
        public static readonly string CAPTURED_PHOTO_TAG_BY_CAMERA = "CAPTURED_PHOTO_TAG_BY_CAMERA";

        /// <summary>
        /// プリント管理: ルートパス
        /// </summary>
        public static readonly string PrintsDataRootFolder = "/storage/emulated/0/Prints";
        /// <summary>
        /// プリント管理: 端末内写真ストレージへのアクセス確認ダイアログメッセージ
        /// </summary>
        public static readonly string AccessConfirmMessage = "まなびの手帳が写真への(CR)" +
                            "アクセスを求めています";
        /// <summary>
        /// プリント管理: 写真への保存をONにした際の端末内写真ストレージへのアクセス確認ダイアログメッセージ
        /// </summary>
        public static readonly string WriteConfirmMessage = "「写真に保存」を有効にするため(CR)" +
                                                            "まなびの手帳が写真への(CR)" +
                                                            "アクセスを求めています(CR)";

        /// <summary>
        /// プリントのキャッシュフォルダのパス
        /// </summary>
        public static readonly string CACHE_PATH_PICK_UP = "img/cache/pickup";
        /// <summary>
        /// プリント管理: 保存画像の拡張子
        /// </summary>
        public static readonly string EXTENSION_FOR_PRINT_JPG = ".jpg";
        /// <summary>
        /// プリント管理: Androidの既定の回転角度
        /// </summary>
        public static readonly int ANDROID_DEFAULT_ROTATION_ANGLE = 90;
        /// <summary>
        /// プリント管理: 画像の圧縮率
        /// </summary>
        public static readonly int COMPRESSION_RATE = 80;
        /// <summary>
        /// プリント管理: 一時ファイル名のフォーマット
        /// </summary>
        public static readonly string PRINT_TEMPORARY_FILE_NAME = "yyyyMMdd_HHmmssfff";
        /// <summary>
        /// プリント管理: 画像の縮小率
        /// </summary>
        public static readonly int PRINT_REDUCTION＿RATE = 2;
        /// <summary>
        /// プリント管理: 新規撮影枚数
        /// </summary>
        public static readonly int NewNumberOfShots = 1;
        /// <summary>
        /// プリント管理: 最大撮影枚数
        /// </summary>
        public static readonly int MaximumNumberOfShots = 5;
        /// <summary>
        /// プリント管理: タグ追加用のID
        /// </summary>
        public static readonly int ADD_PRINT_TAG_ID = -1;
        /// <summary>
        /// プリント管理: 登録枚数上限メッセージ
        /// </summary>
        public static readonly string MAX_PHOTO_MESSAGE = "プリント登録できるのは\n5枚までです";
        /// <summary>
        /// プリント管理: カメラ権限の設定誘導メッセージ
        /// </summary>
        public static readonly string TO_SETTING_MESSAGE = "カメラ機能を使用するには、権限の許可が必要です。\nアプリの設定画面から、カメラへのアクセス許可をオンにしてください。";
        /// <summary>
        /// プリント管理: 編集キャンセル確認メッセージ
        /// </summary>
        public static readonly string CANCEL_EDIT_MESSAGE = "入力中の内容は保存されません。\nよろしいですか?";
        /// <summary>
        /// プリント管理: 画像削除確認メッセージ
        /// </summary>
        public static readonly string VERIFICATION_DELETE_IMAGE_MESSAGE = "画像を削除しますか？";
        /// <summary>
        /// 拡張子: jpeg
        /// </summary>
        public static readonly string JPEG_EXTENSION = ".jpeg";
        /// <summary>
        /// 拡張子: jpg
        /// </summary>
        public static readonly string JPG_EXTENSION = ".jpg";
        /// <summary>
        /// 拡張子: png
        /// </summary>
        public static readonly string PNG_EXTENSION = ".png";
        /// <summary>
        /// 拡張子: heic
        /// </summary>
        public static readonly string HEIC_EXTENSION = ".heic";
        /// <summary>
        /// 拡張子: heif
        /// </summary>
        public static readonly string HEIF_EXTENSION = ".heif";
        /// <summary>
        /// 拡張子: gif
        /// </summary>
        public static readonly string GIF_EXTENSION = ".gif";
        /// <summary>
        /// リッチプッシュで対応する画像拡張子
        /// </summary>
        public static readonly string[] SUPPORTED_RICH_PUSH_EXTENSION = new string[] { JPEG_EXTENSION, JPG_EXTENSION, PNG_EXTENSION, GIF_EXTENSION };
        /// <summary>
        /// カメラ撮影画像の保存待機秒数
        /// </summary>
        public static readonly int CAMERA_SAVE_WAIT_SECOND = 2;
        /// <summary>
        /// プリントカメラ画面のヘッダー高さ
        /// </summary>
        public static readonly int HEIGHT_HEADER_IN_PRINT_CAMERA_VIEW = 44;
        /// <summary>
        /// プリントカメラ画面のフッター高さ
        /// </summary>
        public static readonly int HEIGHT_FOOTER_IN_PRINT_CAMERA_VIEW = 103;
        /// <summary>
        /// カメラ画面フッターの縦方向の余白
        /// </summary>
        public static readonly float CAMERA_FOOTER_SPACER_Y = 20f;
        /// <summary>
        /// セーフエリアを含まないヘッダー高さ
        /// </summary>
        public static readonly int HEIGHT_HEADER_WITHOUT_SAFE_AREA = 62;
        /// <summary>
        /// 暗号化のブロックサイズ
        /// </summary>
        public static readonly int CRYPTION_BLOCK_SISE = 128;
        /// <summary>
        /// 暗号化のキーサイズ
        /// </summary>
        public static readonly int CRYPTION_KEY_SIZE = 128;
        /// <summary>
        /// 携帯電話番号の正規表現
        /// </summary>
        public static readonly string PHONENUMBER_REGEX_PATTERN = "^(070|080|090)\\d{4}\\d{4}$";
        /// <summary>
        /// プリント管理: 重要化OFF
        /// </summary>
        public static readonly int PRIORITY_IMPORTANT_OFF = 0;
        /// <summary>
        /// プリント管理: 重要化ON
        /// </summary>
        public static readonly int PRIORITY_IMPORTANT_ON = 1;
        /// <summary>
        /// プリント管理: 機能名称
        /// </summary>
        public static readonly string PRINT_MANEGER＿NAME = "プリント管理";
        /// <summary>
        /// プリント管理: 画像拡張子選定ダイアログメッセージ
        /// </summary>
        public static readonly string PRINT_IMAGE_SAVE_SETTING_TITLE = "端末内に撮影した写真を\n保存しますか？";

        /// <summary>
        /// プリント管理: 画像拡張子選定ダイアログメッセージ
        /// </summary>
        public static readonly string PRINT_IMAGE_SAVE_SETTING_MESSAGE = "アプリ削除後や機種変更後も撮影した写真を利用される場合は「OK」を選択してください。";

        /// <summary>
        /// プリント管理: プリントデータが破損していたため、前回の保存データから復元したとのダイアログメッセージ
        /// </summary>
        public static readonly string PRINT_RESTORED_FILE = "プリントデータが破損していたため、前回の保存データから復元しました。";

        /// <summary>
        /// プリント管理: プリント日付リマインド通知利用のOKボタンタップ後にターゲットの日付を指定する際のダイアログメッセージ
        /// </summary>
        public static readonly string DATE_FORMAT_YYYYMM = "yyyy年MM月";

        /// <summary>
        /// プリント管理: yyyy/MM/dd 形式のフォーマット
        /// </summary>
        public static readonly string DATE_FORMAT_YYYY_MM_DD = "yyyy/MM/dd";
        /// <summary>
        /// プリント管理: yyyy年MM月dd日 形式のフォーマット
        /// </summary>
        public static readonly string DATE_FORMAT_YYYYMMDD = "yyyy年MM月dd日";
        /// <summary>
        /// プリント管理: yyyy年MM月dd日 HH:mm　形式のフォーマット
        /// </summary>
        public static readonly string DATE_FORMAT_YYYYMMDDHHMM = "yyyy年 MM月 dd日　HH:mm";

        /// <summary>
        /// プリント管理: ローカルプッシュメッセージ
        /// </summary>
        public static readonly string PRINT_MANAGE＿REMIND_MESSAGE = "本日期限の予定があります。";
        /// <summary>
        /// 削除確認ダイアログのタイトル
        /// </summary>
        public static readonly string FAILURE_CONFIRM_DELETION_TITLE = "プリントを削除しますか？";

        /// <summary>
        /// 削除確認ダイアログのメッセージ
        /// </summary>
        public static readonly string FAILURE_CONFIRM_DELETION_MESSAGE = "削除したプリントはリマインド通知が届かなくなります。";
        /// <summary>
        /// 再撮影モーダルメッセージ
        /// </summary>
        public static readonly string TITLE_CAMERA_RESHOOTING = "再撮影";
        /// <summary>
        /// ローカルPush通知のプリント本文
        /// </summary>
        public static readonly string LOCAL_PUSH_CONTENT_TEXT = "プリントのリマインド設定がされています";
        /// <summary>
        /// 子供プルダウンの未選択文言("未設定")
        /// </summary>
        public static readonly string CHILD_NOTSET = "未設定";
        /// <summary>
        /// マスク処理("**")
        /// </summary>
        public static readonly string MASK_STR_FAMILY_NAME = "**";
        /// <summary>
        /// マスク処理("*******")
        /// </summary>
        public static readonly string MASK_STR_PHONE = "*******";
        /// <summary>
        /// マスク処理("****")
        /// </summary>
        public static readonly string MASK_STR_BIRTH_DATE = "****";
        /// <summary>
        /// マスク処理("****")
        /// </summary>
        public static readonly string MASK_STR_ADDRESS = "****";
        /// <summary>
        /// 全角ドット"．"
        /// </summary>
        public static readonly string ZENKAKU_DOT = "．";
        /// <summary>
        /// パスワードのマスク処理（*）
        /// </summary>
        public static readonly char MASK_CHAR_MAIL = '*';
        /// <summary>
        /// 半角アットマーク（@）
        /// </summary>
        public static readonly char AT_MARK = '@';

        /// <summary>
        /// パスワード変更OKのメッセージ
        /// </summary>
        public static readonly string PASSWORD_SAVE_OK = "パスワードを更新しました。";
        /// <summary>
        /// パスワード変更NGのメッセージ
        /// </summary>
        public static readonly string PASSWORD_SAVE_NG = "パスワードが更新できませんでした。";
        /// <summary>
        /// パスワード変更NGのメッセージ
        /// </summary>
        public static readonly string NOTICE_LOGIN = "更新したパスワードでログインしてください。";
        /// <summary>
        /// パスワード発行ダイアログのメッセージ
        /// </summary>
        public static readonly string ERROR_PASSWORD_CREATE_INPUT = "電話番号もしくはメールアドレスが正しくありません。";

        /// <summary>
        /// OSバージョン(iOS 15 )
        /// </summary>
        public static readonly string OS_VERSION_IOS_15 = "15";
        /// <summary>
        /// FUNC-001-008_質問エラー判定_第三判定
        /// </summary>
        public static readonly string NO_QUESTION_URL = "https://media.example/akapenqa";
        /// <summary>
        /// FUNC-001-009_質問エラー判定_第四判定
        /// </summary>
        public static readonly string NO_SERVICE_URL= "https://corp.example/";

        /// <summary>
        /// 学年補足（新年度になるとき用）
        /// </summary>
        public static readonly string GRADE_SUPPLEMENT_MARCH = "※3/31までの学年を選択してください";
        /// <summary>
        /// 学年補足（新年度になるとき用）
        /// </summary>
        public static readonly string GRADE_SUPPLEMENT_APRIL = "※4月からの学年を選択してください";
        /// <summary>
        /// 受講講座補足（新年度になるとき用）
        /// </summary>
        public static readonly string STYLE_SUPPLEMENT_MARCH = "※3月号までの受講講座を選択してください";
        /// <summary>
        /// 受講講座補足（子供情報変更で新年度用）
        /// </summary>
        public static readonly string STYLE_SUPPLEMENT_MARCH_TO_CHILD_EDIT = "※次年度の受講講座は3/20から表示されます";
        /// <summary>
        /// 受講講座補足（新年度になるとき用）
        /// </summary>
        public static readonly string STYLE_SUPPLEMENT_APRIL = "※4月号からの受講講座を選択してください";
        /// <summary>
        /// ホーム画面初期表示時カルーセルバナー遷移数
        /// </summary>
        public static readonly int STARTUP_CAROUSEL_BANNER_COUNT = 5;
        /// <summary>
        /// 「〇年生」or 「受講講座」文字列選択時の返却値
        /// </summary>
        public static readonly string SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT = "選択してください";
        /// <summary>
        /// 「〇年生」＆「受講講座」文字列未選択時の返却値
        /// </summary>
        public static readonly string SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT = "選択しない";
        /// <summary>
        /// 初回設定のデフォルトニックネーム
        /// </summary>
        public static readonly string DEFAULT_CHILD_NICK_NAME = "お子さま１";
        /// <summary>
        /// デフォルト：アプリ利用者判断
        /// </summary>
        public static readonly string DEFAULT_APP_SERIAL = "1";

        /// <summary>
        /// プライバシーポリシーリンク
        /// </summary>
        public static readonly string URL_PRIVACY_POLICY
            = "https://media.example/about/kiyaku_app.html";
        /// <summary>
        /// ログイン専用FAQリンク
        /// </summary>
        public static readonly string URL_LOGIN_FAQ = "https://faq.corp.example/faq/show/61479?site_domain=help";
        /// <summary>
        /// Appsflyer:初回起動判定キー
        /// </summary>
        public static readonly string APPSFLYER_IS_FIRST_LAUNCH = "is_first_launch";
        /// <summary>
        /// キャンペーンコード不正
        /// </summary>
        public static readonly string INVALID_CAMPAIGNCODE_MESSEAGE = "無効なキャンペーンコードです";
        /// <summary>
        /// 利用期間外のキャンペーンコード
        /// </summary>
        public static readonly string OUT_OF_TERM_CAMPAIGNCODE_MESSEAGE = "このコードは受付期間外です";
        /// <summary>
        /// キャンペーンコード不正の時エラーコード
        /// </summary>
        public static readonly string INVALID_ERRORCODE = "E_ID9032_0001";
        /// <summary>
        /// 利用期間外のキャンペーンコードの時エラーコード
        /// </summary>
        public static readonly string OUT_OF_TERM_ERRORCODE = "E_ID9032_0002";
        /// <summary>
        /// キャンペーンコードのコピー完了メッセージ
        /// </summary>
        public static readonly string COPY_COMPLETION_MESSEAGE = "コピーしました。";
        /// <summary>
        /// キャンペーンページに遷移メッセージ
        /// </summary>
        public static readonly string MESSAGE_WHEN_TRANSITIONING_TO_CAMPAIGN = "キャンペーンページに\n遷移します。";
        /// <summary>
        /// toキー
        /// </summary>
        public static readonly string APPSFLYER_TO = "af_sub1";
        /// <summary>
        /// content_id キー
        /// </summary>
        public static readonly string APPSFLYER_CONTENT_ID = "af_sub2";
        /// <summary>
        /// AF_ADSET
        /// </summary>
        public static readonly string APPSFLYER_AF_ADSET = "af_adset";
        /// <summary>
        /// メインテナンスURL
        /// </summary>
        public static readonly string URL_MAINTENANCE_FAQ = "https://faq.corp.example/?site_domain=help";
        /// <summary>
        /// 表示名未入力
        /// </summary>
        public static readonly string PROFILE_DISPLAY_NAME_ENPTY_MESSEAGE = "表示名が未入力です";
        /// <summary>
        /// 表示名文字数エラー
        /// </summary>
        public static readonly string PROFILE_DISPLAY_NAME_DIGITS_MESSEAGE = "表示名は12文字以内で入力してください";
        /// <summary>
        /// 表示名不正文字
        /// </summary>
        public static readonly string PROFILE_DISPLAY_NAME_ERROR_MESSEAGE = "登録できない文字が含まれています";
        /// <summary>
        /// view表示時の透過度(有り)
        /// </summary>
        public static readonly double VISIBLE_OPACITY_CLEAR_OBJECT = 0.6;
        /// <summary>
        /// view表示時の透過度(無し)
        /// </summary>
        public static readonly double VISIBLE_OPACITY_UNCLEAR_OBJECT = 1.0;
        /// <summary>
        /// view非表示時の透過度(完全)
        /// </summary>
        public static readonly double HIDDEN_OPACITY = 0.0;
        /// <summary>
        /// iosセーフエリア下部分の高さ
        /// </summary>
        public static readonly int IOS_SAFEAREA_BOTTOM = 34;
        /// <summary>
        /// iosステータスバー下部分の高さ
        /// </summary>
        public static readonly int IOS_STATUS_BAR = 20;
        /// <summary>
        /// コメント未入力
        /// </summary>
        public static readonly string COMMENT_ENPTY_MESSEAGE = "コメントが未入力です";
        /// <summary>
        /// コメント文字数エラー
        /// </summary>
        public static readonly string COMMENT_DIGITS_MESSEAGE = "コメントは400字以内で入力してください";
        /// <summary>
        /// コメント禁止行為URL
        /// </summary>
        public static readonly string COMMENT_POLCY_URL = "https://media.example/about/app_comment_policy.html";
        /// <summary>
        /// 「違反行為の詳細」URL
        /// </summary>
        public static readonly string COMMENT_POLICY_REPORTVIEW_URL = "https://media.example/about/app_comment_policy.html";
        /// <summary>
        /// プロフィール編集への移動確認タイトル
        /// </summary>
        public static readonly string NAVIGATE_TO_PROFILE_SETTING_MESSEAGE_TITLE = "プロフィール編集に移動します";
        /// <summary>
        /// プロフィール編集への移動確認メッセージ
        /// </summary>
        public static readonly string NAVIGATE_TO_PROFILE_SETTING_MESSEAGE = "コメント記入中の場合、\n記入内容は保存されません。";
        /// <summary>
        /// コメント公開完了メッセージ
        /// </summary>
        public static readonly string COMMENT_REGIST_MESSEAGE = "コメントを公開しました";
        /// <summary>
        /// 全件返却済みを示す値
        /// </summary>
        public static readonly string RETURNED_ALL_RECORDS = "1";
        /// <summary>
        /// コメント削除確認タイトル
        /// </summary>
        public static readonly string COMMENT_DELETE_TITLE = "コメントを削除しますか";
        /// <summary>
        /// コメント削除完了メッセージ
        /// </summary>
        public static readonly string COMMENT_DELETE_OK = "コメントを削除しました";
        /// <summary>
        /// コメント削除失敗メッセージ
        /// </summary>
        public static readonly string COMMENT_DELETE_NG = "コメントを削除できませんでした";
        /// <summary>
        /// お気に入り記事削除確認タイトル
        /// </summary>
        public static readonly string FAVORITE_DELETE_TITLE = "お気に入り記事を削除しますか";
        /// <summary>
        /// 報告内容の文字数エラー
        /// </summary>
        public static readonly string REPORT_CHARACTER_LIMIT = "100文字以内で入力してください";
        /// <summary>
        /// 報告内容の不正文字エラー
        /// </summary>
        public static readonly string REPORT_FORMAT_ERROR = "登録できない文字が含まれています";
        /// <summary>
        /// 報告済みコメント
        /// </summary>
        public static readonly string REPORTED_COMMENT = "報告済みのコメントです";
        /// <summary>
        /// 報告完了メッセージ
        /// </summary>
        public static readonly string REPORT_COMPLETED = "報告が完了しました";
        /// <summary>
        /// お気に入り登録完了メッセージ
        /// </summary>
        public static readonly string FAVORITE_REGISTER = "My記事にお気に入り登録しました";
        /// <summary>
        /// お気に入り削除完了メッセージ
        /// </summary>
        public static readonly string FAVORITE_DELETE = "お気に入り記事を削除しました";
        /// <summary>
        /// お気に入り記事数上限タイトル
        /// </summary>
        public static readonly string MAX_REGISTED_FAVORITE_ARTICLE_TITLE = "お気に入り記事数が\u200B上限に達しています";
        /// <summary>
        /// お気に入り記事数上限メッセージ
        /// </summary>
        public static readonly string MAX_REGISTED_FAVORITE_ARTICLE_CONTENT = "My記事より不要な記事を削除してください。";
        /// <summary>
        /// お気に入り記事数上限メッセージ（未認証）
        /// </summary>
        public static readonly string MAX_REGISTED_FAVORITE_ARTICLE_CONTENT_NOATUH = "アカウント登録すると100件まで登録できます。";
        /// <summary>
        /// お気に入り記事数上限 ボタンラベル
        /// </summary>
        public static readonly string MAX_REGISTED_FAVORITE_ARTICLE_ACCEPT = "My記事で削除\u200B";
        /// <summary>
        /// 地域: 北海道・東北
        /// </summary>
        public static readonly string HOKKAIDO_TOHOKU_AREA = "北海道・東北";
        /// <summary>
        /// 地域: 関東
        /// </summary>
        public static readonly string KANTO_AREA = "関東";
        /// <summary>
        /// 地域: 北陸・甲信越
        /// </summary>
        public static readonly string HOKURIKU_KOSHINETSU_AREA = "北陸・甲信越";
        /// <summary>
        /// 地域: 東海
        /// </summary>
        public static readonly string TOKAI_AREA = "東海";
        /// <summary>
        /// 地域: 近畿
        /// </summary>
        public static readonly string KINKI_AREA = "近畿";
        /// <summary>
        /// 地域: 中国・四国
        /// </summary>
        public static readonly string CHUGOKU_SHIKOKU_AREA = "中国・四国";
        /// <summary>
        /// 地域: 九州・沖縄
        /// </summary>
        public static readonly string KYUSHU_OKINAWA_AREA = "九州・沖縄";
        /// <summary>
        /// Tealium用カテゴリラベル: 教育情報
        /// </summary>
        public static readonly string CATEGORY_LABEL_FOR_TEALIUM_ON_ECUCATION = "教育情報";
        /// <summary>
        /// Tealium用カテゴリラベル: キャンペーン
        /// </summary>
        public static readonly string CATEGORY_LABEL_FOR_TEALIUM_ON_CAMPAIGN = "キャンペーン";
        /// <summary>
        /// Tealium用カテゴリラベル: イベント
        /// </summary>
        public static readonly string CATEGORY_LABEL_FOR_TEALIUM_ON_EVENT = "イベント";
        /// <summary>
        /// 学齢グループ: 乳幼児
        /// </summary>
        public static readonly string NYUYOJI_GROUP = "乳幼児";
        /// <summary>
        /// 学齢グループ: 小学生
        /// </summary>
        public static readonly string SHOGAKUSEI_GROUP = "小学生";
        /// <summary>
        /// 学齢グループ: 中学生
        /// </summary>
        public static readonly string CHUGAKUSEI_GROUP = "中学生";
        /// <summary>
        /// 学齢グループ: 高校生・高卒
        /// </summary>
        public static readonly string KOKOSEIKOSOTSU_GROUP = "高校生・高卒";
        /// <summary>
        /// 違反種別: 誹謗中傷
        /// </summary>
        public static readonly string VIOLATION_FALSEACCUSATION = "誹謗中傷";
        /// <summary>
        /// 違反種別: 営利目的
        /// </summary>
        public static readonly string VIOLATION_COMMERCIAL = "営利目的";
        /// <summary>
        /// 違反種別: 公序良俗に反する
        /// </summary>
        public static readonly string VIOLATION_PUBLICMORALS = "公序良俗に反する";
        /// <summary>
        /// 違反種別: その他
        /// </summary>
        public static readonly string VIOLATION_OTHERS = "その他";
        /// <summary>
        /// ご意見・ご要望 内容の文字数エラー
        /// </summary>
        public static readonly string CONTENTS_DIGITS_ERROR_MESSEAGE = "内容は1000字以内で入力してください";
        /// <summary>
        /// ご意見・ご要望 内容の未入力エラー
        /// </summary>
        public static readonly string CONTENTS_NOT_ENTERED_ERROR_MESSEAGE = "内容を入力してください";
        /// <summary>
        /// ご意見・ご要望 種別の未選択エラー
        /// </summary>
        public static readonly string CATEGORY_NOT_SELECTED_ERROR_MESSEAGE = "種別を選択してください";
        /// <summary>
        /// ご意見・ご要望 絵文字入力エラー
        /// </summary>
        public static readonly string CONTENTS_INCLUDED_EMOJI_ERROR_MESSEAGE = "絵文字は入力できません";
        /// <summary>
        /// ご意見・ご要望 送信完了メッセージ
        /// </summary>
        public static readonly string OPINIONS_AND_REQUESTS_REGISTED_MESSEAGE = "送信が完了しました";
        /// <summary>
        /// ご意見・ご要望 種別: ご意見
        /// </summary>
        public static readonly string OPINIONS_TO_APPLICATION = "アプリへのご意見";
        /// <summary>
        /// ご意見・ご要望 種別: ご要望
        /// </summary>
        public static readonly string REQUESTS_TO_APPLICATION = "アプリへのご要望";
        /// <summary>
        /// ご意見・ご要望 種別: 不具合の報告
        /// </summary>
        public static readonly string DEFECT_REPORT = "不具合の報告";
        /// <summary>
        /// ご意見・ご要望 よくある質問URL
        /// </summary>
        public static readonly string OPINIONS_AND_REQUESTS_QUESTIONS_URL = "https://faq.corp.example/?site_domain=help";
        /// <summary>
        /// ご意見・ご要望 お問い合わせURL
        /// </summary>
        public static readonly string OPINIONS_AND_REQUESTS_CONTACT_URL = "https://www.corp.example/contact/info.html";
        /// <summary>
        /// 全メニューアイコン: 学習状況
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_ICON_STUDY = "home_study.png";
        /// <summary>
        /// 全メニューアイコン: お届け教材
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_ICON_MATERIALS = "home_print.png";
        /// <summary>
        /// 全メニューアイコン: 手続き
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_ICON_PROCEDURE = "home_procedure.png";
        /// <summary>
        /// 全メニューアイコン: 受講ルール
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_ICON_RULES = "home_rule.png";
        /// <summary>
        /// 全メニューアイコン: 活用支援
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_ICON_SUPPORT = "home_support.png";
        /// <summary>
        /// 全メニューアイコン: 個別相談
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_ICON_CONSULTATION = "home_consultation.png";
        /// <summary>
        /// 全メニューアイコン: 電子図書館
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_ICON_LIBRARY = "home_library.png";
        /// <summary>
        /// 全メニュー共通アイコン: アンケート
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_QUESTION = "icon_questionnaire.png";
        /// <summary>
        /// 全メニュー共通アイコン: 教育セミナー
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_SEMINAR = "home_seminar.png";
        /// <summary>
        /// 全メニュー共通アイコン: タイプ診断
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_TYPE = "icon_diagnosis.png";
        /// <summary>
        /// 全メニュー共通アイコン: Q&A
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_QA = "home_qa.png";
        /// <summary>
        /// 全メニュー共通アイコン: 資料
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_DOCUMENT = "icon_documentinfo.png";
        /// <summary>
        /// 全メニュー共通アイコン: 電子図書館
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_LIBRARY = "home_library.png";
        /// <summary>
        /// 全メニュー共通アイコン: サービス
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_SERVICE = "home_service.png";
        /// <summary>
        /// 全メニュー共通アイコン: オプションサービス
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_OPTION_SERVICE = "home_option_service.png";
        /// <summary>
        /// 全メニュー共通アイコン: お問い合わせ
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMON_CONTACT = "home_contact.png";
        /// <summary>
        /// 全メニューアイコン: コミュニティ
        /// </summary>
        public static readonly string IMAGE_ALL_MENU_COMMUNITY = "home_community.png";
        /// <summary>
        /// コミュニティのアイコン識別子
        /// </summary>
        public static readonly string COMMUNITY_ICON_NO = "Community";
        /// <summary>
        /// 子供の名前の最大入力文字数
        /// </summary>
        public static readonly int CHILD_NAME_ENTRY_MAX_LENGTH = 5;
        /// <summary>
        /// 子供の表示名の最大入力文字数
        /// </summary>
        public static readonly int CHILD_DISPLAY_NAME_ENTRY_MAX_LENGTH = 6;
        /// <summary>
        /// 子供のふりがなの最大入力文字数
        /// </summary>
        public static readonly int CHILD_FURIGANA_ENTRY_MAX_LENGTH = 10;
        /// <summary>
        /// 郵便番号の最大入力文字数
        /// </summary>
        public static readonly int ZIPCODE_ENTRY_MAX_LENGTH = 7;
        /// <summary>
        /// 応答メッセージ: アカウント登録画面
        /// </summary>
        public static readonly string RESPONSE_MESSAGE_FIRSTVERIFICATION_VIEW = "AccountRegistPage";
        /// <summary>
        /// 応答メッセージ: プロフィール名登録画面
        /// </summary>
        public static readonly string RESPONSE_MESSAGE_PROFILE_SETTIING_VIEW = "ProfileNameRegistPage";
        /// <summary>
        /// 応答メッセージ: ログイン画面
        /// </summary>
        public static readonly string RESPONSE_MESSAGE_SIGN_IN_VIEW = "LoginPage";
        /// <summary>
        /// 初回設定確認メッセージ
        /// </summary>
        public static readonly string INITIAL_SETTING_COMFIRM_MESSAGE = "初回設定をすると登録いただいていた情報はすべて削除されます。あらかじめご了承ください。";
        /// <summary>
        /// コメント表示先: アプリとサイト
        /// </summary>
        public static readonly string DISPLAY_COMMENT_FOR_APP_AND_KJSITE = "1";
        /// <summary>
        /// コメント表示先: アプリのみ
        /// </summary>
        public static readonly string DISPLAY_COMMENT_FOR_APP = "2";
        /// <summary>
        /// ラベルの既定文字列
        /// </summary>
        public static readonly string DEFAULT_LABEL_TEXT = " ";
        /// <summary>
        /// 会員子供ログインダイアログを表示する
        /// </summary>
        public static readonly string DISPLAY_MEMBER_CHILD_LOGIN_DIALOG = "1";
        /// <summary>
        /// マイページチュートリアル表示済み: はい
        /// </summary>
        public static readonly int IS_SHOWN_MYPAGE_TUTORIAL_YES = 0;
        /// <summary>
        /// マイページチュートリアル表示済み: いいえ
        /// </summary>
        public static readonly int IS_SHOWN_MYPAGE_TUTORIAL_NO = 1;
        /// <summary>
        /// コース登録手続きページ遷移用パス
        /// </summary>
        public static readonly string URL_COURSE_REGISTRATION_PROCEDURE_PATH = "/m01/p/m/b11z10/z100010/top?screen=z100020";
        /// <summary>
        /// Tealium: お気に入りON
        /// </summary>
        public static readonly string TEALIUM_EVENT_FAVORITE_ON = "event_favorite_on";
        /// <summary>
        /// Tealium: お気に入りOFF
        /// </summary>
        public static readonly string TEALIUM_EVENT_FAVORITE_OFF = "event_favorite_off";
        /// <summary>
        /// 全角スペース
        /// </summary>
        public static readonly string ZENKAKU_SPACE = "\u3000";
        /// <summary>
        /// エラータイトル
        /// </summary>
        public static readonly string TITLE_ERROR = "エラー";
        /// <summary>
        /// 登録チェック不正エラーコード
        /// </summary>
        public static readonly string REGIST_CHECK_INVALID_ERROR_CODE = "E_ID1003_0001";
        /// <summary>
        /// 通信例外メッセージ
        /// </summary>
        public static readonly string HTTP_EXCEPTION_MESSAGE = "通信エラーが発生しました";
        /// <summary>
        /// 認証エラーメッセージ
        /// </summary>
        public static readonly string AUTH_ERROR_MESSAGE = "認証に失敗しました。";
        /// <summary>
        /// タイムアウトエラーメッセージ
        /// </summary>
        public static readonly string TIMEOUT_ERROR_MESSAGE = "タイムアウトが発生しました。";
        /// <summary>
        /// 不明なエラーメッセージ
        /// </summary>
        public static readonly string UNKNOWN_ERROR_MESSAGE = "エラーが発生しました。";
        /// <summary>
        /// 再試行メッセージ
        /// </summary>
        public static readonly string RETRY_MESSAGE = "時間をあけて再度お試し下さい。";
        /// <summary>
        /// エラー発生箇所: サーバ
        /// </summary>
        public static readonly string LOCATION_SERVER = "SV";
        /// <summary>
        /// エラー発生箇所: クライアント
        /// </summary>
        public static readonly string LOCATION_CLIANT = "CL";
        /// <summary>
        /// APIコード
        /// </summary>
        public static readonly string API_0001 = "0001";
        /// <summary>
        /// APIコード
        /// </summary>
        public static readonly string API_0002 = "0002";
        /// <summary>
        /// APIコード
        /// </summary>
        public static readonly string API_0003 = "0003";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_160100 = "160100";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_040201 = "040201";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_060101 = "060101";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_060102 = "060103";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_060103 = "060103";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_060104 = "060104";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_060105 = "060105";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_130000 = "130000";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_130100 = "130100";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_130200 = "130200";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_130300 = "130300";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410100 = "410100";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410101 = "410101";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410102 = "410102";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410103 = "410103";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410104 = "410104";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410105 = "410105";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410106 = "410106";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410107 = "410107";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410108 = "410108";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410109 = "410109";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410110 = "410110";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410111 = "410111";
        /// <summary>
        /// 画面コード
        /// </summary>
        public static readonly string VIEW_410400 = "410400";
        /// <summary>
        /// 失敗コード: 通信
        /// </summary>
        public static readonly string FAILURE_HTTP_0001 = "0001";
        /// <summary>
        /// 失敗コード: 認証
        /// </summary>
        public static readonly string FAILURE_AUTH_1000 = "1000";
        /// <summary>
        /// 失敗コード: 認証
        /// </summary>
        public static readonly string FAILURE_AUTH_1001 = "1001";
        /// <summary>
        /// 失敗コード: 認証
        /// </summary>
        public static readonly string FAILURE_AUTH_1002 = "1002";
        /// <summary>
        /// 失敗コード: 認証
        /// </summary>
        public static readonly string FAILURE_AUTH_1003 = "1003";
        /// <summary>
        /// 失敗コード: 認証
        /// </summary>
        public static readonly string FAILURE_AUTH_1004 = "1004";
        /// <summary>
        /// 失敗コード: 認証
        /// </summary>
        public static readonly string FAILURE_AUTH_1005 = "1005";
        /// <summary>
        /// 失敗コード: 認証
        /// </summary>
        public static readonly string FAILURE_AUTH_1006 = "1006";
        /// <summary>
        /// 失敗コード: ログアウト
        /// </summary>
        public static readonly string FAILURE_LOGOUT_2000 = "2000";
        /// <summary>
        /// 失敗コード: ログアウト
        /// </summary>
        public static readonly string FAILURE_LOGOUT_2001 = "2001";
        /// <summary>
        /// 失敗コード: ログアウト
        /// </summary>
        public static readonly string FAILURE_LOGOUT_2002 = "2002";
        /// <summary>
        /// 失敗コード: ログアウト
        /// </summary>
        public static readonly string FAILURE_LOGOUT_2003 = "2003";
        /// <summary>
        /// 失敗コード: ログアウト
        /// </summary>
        public static readonly string FAILURE_LOGOUT_2004 = "2004";
        /// <summary>
        /// 失敗コード: 更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_3000 = "3000";
        /// <summary>
        /// 失敗コード: 更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_3001 = "3001";
        /// <summary>
        /// 失敗コード: 更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_3002 = "3002";
        /// <summary>
        /// 失敗コード: 更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_3003 = "3003";
        /// <summary>
        /// 失敗コード: 更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_3004 = "3004";
        /// <summary>
        /// 失敗コード: 更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_3005 = "3005";
        /// <summary>
        /// 失敗コード: 更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_3006 = "3006";
        /// <summary>
        /// 失敗コード: 更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_3007 = "3007";
        /// <summary>
        /// 失敗コード: 不明
        /// </summary>
        public static readonly string FAILURE_UNKOWN_0000 = "0000";
        /// <summary>
        /// 失敗コード: 設定
        /// </summary>
        public static readonly string FAILURE_SETTING_1001 = "1001";
        /// <summary>
        /// 失敗コード: 教育情報
        /// </summary>
        public static readonly string FAILURE_EDUCATIONINFO_3001 = "3001";
        /// <summary>
        /// 失敗コード: パスワード
        /// </summary>
        public static readonly string FAILURE_PASSWORD_4001 = "4001";
        /// <summary>
        /// 失敗コード: パスワード
        /// </summary>
        public static readonly string FAILURE_PASSWORD_5001 = "5001";
        /// <summary>
        /// 失敗コード: 想定外エラー
        /// </summary>
        public static readonly string FAILURE_UNEXPECTED_ERROR_0002 = "0002";
        /// <summary>
        /// 失敗コード: プリント情報更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_PRINT_INFO_6001 = "6001";
        /// <summary>
        /// 失敗コード: プリント情報更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_PRINT_INFO_6002 = "6002";
        /// <summary>
        /// 失敗コード: プリント情報更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_PRINT_INFO_6003 = "6003";
        /// <summary>
        /// 失敗コード: タグマスタ更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_TAG_MASTER_6101 = "6101";
        /// <summary>
        /// 失敗コード: タグマスタ更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_TAG_MASTER_6102 = "6102";
        /// <summary>
        /// 失敗コード: タグマスタ更新
        /// </summary>
        public static readonly string FAILURE_UPDATE_TAG_MASTER_6103 = "6103";
        /// <summary>
        /// 子供登録数上限メッセージ
        /// </summary>
        public static readonly string REGISTER_OVERFLOW_MESSAGE = "お子様の登録数が上限に達しました";
        /// <summary>
        /// キー情報取得エラーメッセージ
        /// </summary>
        public static readonly string GET_KEY_INFO_ERROR_MESSAGE = "申し訳ありません。(CR)ただいまサーバにつながりにくい(CR)情況です。(CR)しばらくたってから(CR)再度アクセスして下さい。";
        /// <summary>
        /// キー情報取得待ちメッセージ
        /// </summary>
        public static readonly string GET_KEY_INFO_ERROR_WAIT_MESSAGE = "更新が完了しました。(CR)ただ今、更新内容の画面反映に(CR)時間がかかっています。(CR)ご了承ください。";
        /// <summary>
        /// 失敗コード: プリントフォルダ作成
        /// </summary>
        public static readonly string FAILURE_PRINT_DIRECTORY_0000 = "0000";
        /// <summary>
        /// プリントフォルダ作成失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_DIRECTORY_MESSAGE = "フォルダの作成に失敗しました";
        /// <summary>
        /// 失敗コード: プリント読み込み
        /// </summary>
        public static readonly string FAILURE_PRINT_JSON_0001 = "0001";
        /// <summary>
        /// プリント読み込み失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_JSON_MESSAGE = "プリントの読み込みに失敗しました";
        /// <summary>
        /// 失敗コード: 写真の回転保存
        /// </summary>
        public static readonly string FAILURE_PRINT_PHOTO_ROTATE_0002 = "0002";
        /// <summary>
        /// 写真の回転保存失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_PHOTO_ROTATE_MESSAGE = "写真の回転保存に失敗しました";
        /// <summary>
        /// 空き容量不足メッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_STRAGE_MESSAGE = "端末の空き容量が不足しています。(CR)不要なデータを削除してください。";
        /// <summary>
        /// 対象外ファイル形式メッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_FILE_EXTENTION_MESSAGE = "ファイル形式が対象外です。(CR)画像ファイル(jpg/jpeg/png/heic/heif)のいずれかを選択してください。";
        /// <summary>
        /// 対象外ファイル形式メッセージ（heic/heif非対応端末）
        /// </summary>
        public static readonly string FAILURE_PRINT_FILE_EXTENTION_MESSAGE_UNDER_P = "ファイル形式が対象外です。(CR)画像ファイル(jpg/jpeg/png)のいずれかを選択してください。";
        /// <summary>
        /// カメラ起動失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_FAILED_IN_LAUNCHING_CAMERA = "他のアプリで使用中、または端末の設定により、カメラを起動できません。";
        /// <summary>
        /// プリント削除エラーコード
        /// </summary>
        public static readonly string PRINTINFO_DELETE_ERROR_01 = "6001";
        /// <summary>
        /// プリント削除エラーコード
        /// </summary>
        public static readonly string PRINTINFO_DELETE_ERROR_02 = "6002";
        /// <summary>
        /// プリント削除エラーコード
        /// </summary>
        public static readonly string PRINTINFO_DELETE_ERROR_03 = "6003";
        /// <summary>
        /// プリント削除エラーコード
        /// </summary>
        public static readonly string PRINTINFO_DELETE_ERROR_04 = "6004";
        /// <summary>
        /// 一時ファイルエラーコード
        /// </summary>
        public static readonly string FAILURE_PRINT_TEMP_FILE_05 = "6005";
        /// <summary>
        /// 権限要求コード: ストレージ
        /// </summary>
        public static readonly int PERMISSION_REQUEST_CODE_STRAGE = 1;
        /// <summary>
        /// アルバムへのアクセス権なしメッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_CANT_ACCESS_ALBAM_MESSAGE = "ストレージへのアクセス権がありません。(CR)端末の設定から本アプリへアクセス許可をしてください。";
        /// <summary>
        /// アルバムへの書き込み権なしメッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_CANT_WRITE_ALBAM_MESSAGE = "ストレージへのアクセス権がないため写真の保存ができません。(CR)端末の設定から本アプリのアクセスを許可してください。";
        /// <summary>
        /// プリントデータ読み込み失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_NON_PHOTOS_MESSAGE = "プリントデータの読み込みに失敗しました。";
        /// <summary>
        /// 権限要求コード: カメラ
        /// </summary>
        public static readonly int PERMISSION_REQUEST_CODE_CAMERA = 65537;
        /// <summary>
        /// Androidカメラ権限
        /// </summary>
        public static readonly string PERMISSION_ANDROID_CAMERA = "android.permission.CAMERA";
        /// <summary>
        /// カメラへのアクセス権なしメッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_CANT_ACCESS_CAMERA_MESSAGE = "カメラへのアクセス権がありません。(CR)端末の設定から本アプリへアクセス許可をしてください。";
        /// <summary>
        /// 権限要求コード: ストレージ書き込み
        /// </summary>
        public static readonly int PERMISSION_REQUEST_CODE_WRITE_STORAGE = 2;
        /// <summary>
        /// プリント選択数上限メッセージ
        /// </summary>
        public static readonly string FAILURE_PRINT_CHECKBOX = "選択可能なプリントは10個までです";
        /// <summary>
        /// プリント情報エラーコード
        /// </summary>
        public static readonly string PRINT_INFO_ERROR_0001 = "6011";
        /// <summary>
        /// プリント情報エラーコード
        /// </summary>
        public static readonly string PRINT_INFO_ERROR_0002 = "6012";
        /// <summary>
        /// プリント情報エラーコード
        /// </summary>
        public static readonly string PRINT_INFO_ERROR_0003 = "6013";
        /// <summary>
        /// プリント情報エラーコード
        /// </summary>
        public static readonly string PRINT_INFO_ERROR_0004 = "6014";
        /// <summary>
        /// プリント情報エラーコード
        /// </summary>
        public static readonly string PRINT_INFO_ERROR_0005 = "6101";
        /// <summary>
        /// プリント情報エラーコード
        /// </summary>
        public static readonly string PRINT_INFO_ERROR_0006 = "6102";
        /// <summary>
        /// タグ選択数上限メッセージ
        /// </summary>
        public static readonly string FAILURE_TAG_CHECKBOX = "選択可能なタグは10個までです";
        /// <summary>
        /// プリント情報更新失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_UPDATE_PRINT_MESSAGE = "プリント情報の更新に失敗しました";
        /// <summary>
        /// タグ更新失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_UPDATE_TAG_MESSAGE = "変更に失敗しました。";
        /// <summary>
        /// タグ削除失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_DELETE_TAG_MESSAGE = "タグの削除に失敗しました。";
        /// <summary>
        /// 撮影画像の写真への保存失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_SAVE_CAMERAROLL = "撮影画像の写真への保存に失敗しました";
        /// <summary>
        /// 検索失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_SEARCH_TAG_MESSAGE = "検索に失敗しました。";
        /// <summary>
        /// プリント削除失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_DELETE_PRINT_MESSAGE = "プリントの削除に失敗しました。";
        /// <summary>
        /// 保護者番号取得失敗メッセージ
        /// </summary>
        public static readonly string FAILURE_GET_PARENT_NUMBER = "現在ご利用できません。通信状況が良いところで再度お試しいただき、それでもご利用いただけない場合には、時間をあけてからお試しください。";
        /// <summary>
        /// お気に入り更新エラーコード
        /// </summary>
        public static readonly string UPDATE_FAVORITE_ERROR_CODE = "E_ID2026_0001";
        /// <summary>
        /// お気に入り上限超過エラーコード
        /// </summary>
        public static readonly string UPDATE_FAVORITE_OVER_LIMIT_ERROR_CODE = "E_ID2026_0002";
        /// <summary>
        /// お気に入り登録済みメッセージ
        /// </summary>
        public static readonly string UPDATE_FAVORITE_ERROR_MESSAGE = "既にお気に入り登録済みです。";
        /// <summary>
        /// URI未指定メッセージ
        /// </summary>
        public static readonly string URI_NOT_SET_ERROR_MESSAGE = "URIが指定されていません。";
        /// <summary>
        /// アカウント登録済み警告コード
        /// </summary>
        public static readonly string ACCOUNT_ALREADY_REGISTERED_WARNING_CODE = "W_ID2018_0001";
        /// <summary>
        /// 権限要求コード: 通知
        /// </summary>
        public static readonly int PERMISSION_REQUEST_CODE_POST_NOTIFICATIONS = 999;
        /// <summary>
        /// データ移行失敗タイトル
        /// </summary>
        public static readonly string TITLE_MAUI_MIGRATE_FAILURE = "アプリの再起動";
        /// <summary>
        /// データ移行失敗メッセージ
        /// </summary>
        public static readonly string MESSAGE_MAUI_MIGRATE_FAILURE = "アプリのデータ取得に失敗しました。アプリを再起動してください。";
        /// <summary>
        /// データ移行失敗 ボタンラベル
        /// </summary>
        public static readonly string BUTTONLABEL_MAUI_MIGRATE_FAILURE = "確認";
        /// <summary>
        /// プリント管理: デフォルトタグ一覧
        /// </summary>
        public static readonly string[] DEFAULT_TAGS = new string[] { "学校", "園", "塾", "習い事", "テスト", "提出物", "年間行事", "キャンペーン" };
        /// <summary>
        /// クエリパラメータキー: 遷移
        /// </summary>
        public static readonly string QUERY_PARAM_KEY_TRANS_IT = "transit";
        /// <summary>
        /// クエリパラメータキー: アプリID
        /// </summary>
        public static readonly string QUERY_PARAM_KEY_APP_ID = "s_app_id";
        /// <summary>
        /// クエリパラメータキー: 子供通し番号
        /// </summary>
        public static readonly string QUERY_PARAM_KEY_CHILD_SERIAL = "childSerialNum";
        /// <summary>
        /// クエリパラメータキー: 講座種別コード
        /// </summary>
        public static readonly string QUERY_PARAM_KEY_STUDY_TYPE_CODE = "studyTypeCode";
        /// <summary>
        /// クエリパラメータキー: 表示先
        /// </summary>
        public static readonly string QUERY_PARAM_KEY_VIEWER = "tg";
        /// <summary>
        /// クエリパラメータ値: ブラウザ
        /// </summary>
        public static readonly string QUERY_PARAM_VALUE_BROWSER_VIEWER = "1";
        /// <summary>
        /// クエリパラメータ値: SSO
        /// </summary>
        public static readonly string QUERY_PARAM_VALUE_SSO_VIEWER = "2";
        /// <summary>
        /// クエリパラメータ値: ブラウザ(SSO)
        /// </summary>
        public static readonly string QUERY_PARAM_VALUE_BROWSER_SSO_VIEWER = "3";
        /// <summary>
        /// クエリパラメータキー: コンテンツID
        /// </summary>
        public static readonly string QUERY_PARAM_KEY_CONTENT_ID = "content_id";
        /// <summary>
        /// 中央ボタンのX座標
        /// </summary>
        public static readonly float CENTER_BUTTON_X = 35f;
        /// <summary>
        /// iOSシャッターボタンの幅
        /// </summary>
        public static readonly float IOS_SHUTTER_BUTTON_WIDTH = 64f;
        /// <summary>
        /// iOSシャッターボタンの高さ
        /// </summary>
        public static readonly float IOS_SHUTTER_BUTTON_HEIGHT = 64f;
        /// <summary>
        /// 下部ボタンのY座標
        /// </summary>
        public static readonly float BOTTOM_BUTTON_Y = IOS_SHUTTER_BUTTON_HEIGHT + CAMERA_FOOTER_SPACER_Y;
        /// <summary>
        /// 画像詳細フッターの上余白
        /// </summary>
        public static readonly float IMAGE_DETAIL_FOOTER_SPACER_Y_TOP = 23f;
        /// <summary>
        /// 画像詳細フッターの下余白
        /// </summary>
        public static readonly float IMAGE_DETAIL_FOOTER_SPACER_Y_BOTTOM = 43f;
        /// <summary>
        /// カメラ画面フッターの高さ
        /// </summary>
        public static readonly float CAMERA_FOOTER_HEIGHT = BOTTOM_BUTTON_Y + CAMERA_FOOTER_SPACER_Y;
        /// <summary>
        /// 画像詳細フッターの高さ
        /// </summary>
        public static readonly float IMAGE_DETAIL_FOOTER_HEIGHT = BOTTOM_BUTTON_Y + IMAGE_DETAIL_FOOTER_SPACER_Y_TOP + IMAGE_DETAIL_FOOTER_SPACER_Y_BOTTOM;
        /// <summary>
        /// プリント画像詳細画面のヘッダー高さ
        /// </summary>
        public static readonly int HEIGHT_HEADER_IN_PRINT_IMAGE_DETAIL_VIEW = 44;
    }
}
