using System;
using System.Threading.Tasks;

namespace ParentsApp.Services.Notification;

/// <summary>
/// ローカル通知を初期化、送信、受信する。ReceiveNotification を呼ぶと NotificationReceived が発生する。
/// </summary>
public interface INotificationManager
{
    event EventHandler NotificationReceived;

    void Initialize();

    /// <summary>
    /// notifyTime を省略すると即時送信、path は添付する画像のパス。
    /// </summary>
    void SendNotification(string title, string message, string path = null, DateTime? notifyTime = null);

    void ReceiveNotification(string title, string message);
}

public interface INotificationService
{
    /// <summary>
    /// iOSは初回起動時のみプッシュを許可するか問い合わせるポップアップが表示されるのでここで許可処理を行う
    /// アカウントタブでプッシュ設定をオンに場合は強制でONにする予定(常にtrueを返す仕様)
    /// </summary>
    /// <param name="isUpdateCalmerex">アプリ内プッシュ通知ボタンタップしてプッシュ通知ソフトかダイアログを表示する場合にカルテノティフィケーションの通話設定を更新するかどうか</param>
    /// <returns>結果</returns>
    Task RequirePushPermissionForiOSAsync(bool isUpdateCalmerex);

    /// <summary>
    /// Androidは上記iOSと違いポップアップは表示されないが同じく許可状態かどうか問い合わせてAPIを叩く処理をここで行う
    /// アカウントタブでプッシュ設定をオンに場合は強制でONにする予定(常にtrueを返す仕様)
    /// </summary>
    void RequirePushPermissionForAndroid();

    /// <summary>
    /// iOSのみトラッキング許可を問い合わせて外部トラッキング追跡を許可するか確認しそのステータスを返却する
    /// FirebaseAnalyticsで外部トラッキング利用実装しているか不明だが慎重を期して実装する
    /// また、外部トラッキング利用規約では「ユーザーが拒否した場合も正しく動作するためにApp Tracking Transparency APIを使用してください」といった記載あるもののアラート許可しない選択肢があるため技術的にハンドルするのは難しいかもしれない.
    /// ここでの処理結果としてiOS AppStoreへの説明文掲載内容に影響しないするだけ
    /// </summary>
    /// <param name="isWaitingActivationApp">
    /// イベント実行がApplicationActivatedならALTで実装している待機処理を行い、それ以外なら待機しない<br/>
    /// 待機する理由は、初回起動時にATTT確認ダイアログが開く前にチュートリアルがブラウザで開かれてしまう対応で<br/>
    /// アプリがアクティブになった状態でブラウザを開く必要から
    /// </param>
    /// <returns>
    /// AppTrackingStatusType(Androidの場合はNotSupportedを返却するが未使用なので一律としてこの型定義)<br/>
    /// AppTrackingStatusType.Denied以外の戻り値は通知ダイアログ「アプリのトラッキング透明性の表示」のスイッチをオフにしている場合に返却される<br/>
    /// これがオフの場合は、ユーザに尋ねずに「NotDetermined」と「Restricted」以外を返す<br/>
    /// - Restricted：トラッキング認証状態が制限されているデバイスで答えを知る<br/>
    /// - Denied：ユーザーはアプリまたはWebサイトにアプリデータへのトラッキングを要求しないように要求しました.<br/>
    /// - Authorized：ユーザートラッキングに対する認証<br/>
    /// - NotDetermined / NotSupported：ユーザーはまだ認証を要求するように求められていない / デバイスがサポートしていない<br/>
    /// </returns>
    Task<string> RequireTrackingAuthorizationForiOSAsync(bool isWaitingActivationApp);

    /// <summary>
    /// AndroidはAndroidIdでパルダに送信するAPIを叩く
    /// </summary>
    /// <returns>AndroidID</returns>
    string GetMDIDForAndroid();

    /// <summary>
    /// UDID情報がローカルに保存されているかどうか
    /// </summary>
    bool CheckDisplayablePushDialog();

    /// <summary>
    /// これを呼ばないとカルテノティフィケーションのイベント実装通知の際にコールバック関数が呼ばれない
    /// </summary>
    void RefreshDeviceToken();

    /// <summary>
    /// iOSのみプッシュのサウンド設定をON.
    /// </summary>
    void On(string title, string body);

    /// <summary>
    /// iOSのみプッシュのサウンド設定をOFF.
    /// </summary>
    void Off();

    /// <summary>
    /// プッシュ通知をサーバでのタグ指定を実施する
    /// </summary>
    void UpdateHub(string[] tags);

    /// <summary>
    /// アプリ通知（プッシュ通知）を有効化する
    /// </summary>
    void Enable();

    /// <summary>
    /// アプリ通知（プッシュ通知）を無効化する
    /// </summary>
    void Disable();

    /// <summary>
    /// iOSのみアプリバッヂを削除する
    /// </summary>
    void ClearBadge();

    /// <summary>
    /// プッシュ通知の有効性を返却する<br/>
    /// Android : FirebaseMessagingで取得する
    /// Ios : カルテノティフィケーションからステータスを取得する（ユーザーが拒否する仕様がある場合のみ）
    /// </summary>
    Task<bool> IsEnabled();

    /// <summary>
    /// OS の設定アプリを開く。OS 側で通知が拒否されている場合に利用者が手動で変更するため。
    /// </summary>
    void OpenOsSettingApp();
}
