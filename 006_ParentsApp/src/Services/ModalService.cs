using Mopups.Animations;
using Mopups.Pages;
using ParentsApp.Models.Password;
using ParentsApp.Services.AppEssential;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.Modal;
using ParentsApp.Views.Home.Modal;

namespace ParentsApp.Services;

/// <summary>
/// ホーム画面のモーダル（Views/Home/Modal）をポップアップで表示する。
/// </summary>
public static class ModalService
{
    /// <summary>
    /// モーダルの表示・非表示アニメーション時間（ミリ秒）
    /// </summary>
    private const uint ANIMATION_DURATION = 200;

    /// <summary>
    /// お子さまのパスワード入力モーダルを表示する。
    /// 正しいパスワードが入力されると、モーダルが要求の IconNo / Origin / CallbackAction に従って遷移する。
    /// </summary>
    /// <param name="request">表示要求（お客様番号、遷移元、URL、アイコン番号など）</param>
    public static async Task ShowPasswordModal(PasswordPopupRequestModel request)
    {
        var modal = new HomePasswordCheckModalView();
        SetupAnimation(modal);
        // The view model must hold the request before the popup appears.
        await (modal.BindingContext as HomePasswordCheckModalViewModel).InitializeAsync(request);
        await ViewModelLocator.Resolve<IAppEssentialService>().DisplayPagePopUpView(modal, false);
    }

    /// <summary>
    /// 注意モーダルを表示する。
    /// </summary>
    /// <param name="iconId">表示元のアイコン番号</param>
    /// <param name="isShown">表示するかどうか</param>
    /// <param name="message">説明メッセージ</param>
    /// <param name="linkText">リンク文字</param>
    /// <param name="urlLink">リンク先URL</param>
    /// <param name="isShowBrowser">リンクを外部ブラウザで開くかどうか</param>
    /// <param name="url">閉じた後に開くURL</param>
    public static async Task ShowCautionModal(int iconId, bool isShown, string message, string linkText, string urlLink, bool isShowBrowser, string url)
    {
        var modal = new HomeCautionModalView();
        SetupAnimation(modal);
        (modal.BindingContext as HomeCautionModalViewModel).InitializeCautionModal(iconId, isShown, message, linkText, urlLink, isShowBrowser, url);
        await ViewModelLocator.Resolve<IAppEssentialService>().DisplayPagePopUpView(modal, false);
    }

    /// <summary>
    /// メールアドレス登録モーダルを表示する。
    /// </summary>
    public static async Task ShowEmailModal()
    {
        var modal = new HomeEmailModalView();
        SetupAnimation(modal);
        await (modal.BindingContext as HomeEmailModalViewModel).InitializeAsync(null);
        await ViewModelLocator.Resolve<IAppEssentialService>().DisplayPagePopUpView(modal, false);
    }

    /// <summary>
    /// モーダルの表示・非表示をフェードにする。
    /// </summary>
    /// <param name="popup">対象のポップアップ</param>
    public static void SetupAnimation(PopupPage popup)
    {
        popup.Animation = new FadeAnimation
        {
            DurationIn = ANIMATION_DURATION,
            DurationOut = ANIMATION_DURATION
        };
    }
}
