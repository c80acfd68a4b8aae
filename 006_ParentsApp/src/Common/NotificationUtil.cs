using ParentsApp.Models.Family;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Notification;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Common;

/// <summary>
/// リモート通知の購読タグの更新
/// </summary>
public static class NotificationUtil
{
    /// <summary>
    /// 家族キー情報(省略時は保存済みのもの)からリモート通知の購読タグを作る
    /// </summary>
    public static async Task<string[]> CreatePushTags(FamilyKeyInfoResponseDataModel familyKeyInfo = null)
    {
        var familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
        return await familyKeyService.SubscribeTags(familyKeyInfo ?? await AccountUtil.PopFamilyKeyInfoAsync());
    }

    /// <summary>
    /// 購読タグを作り直して NotificationHub に送る。メインスレッドで実行する
    /// </summary>
    public static void UpdateNotificationHubsOnMainthread(FamilyKeyInfoResponseDataModel familyKeyInfo = null)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            var tags = await CreatePushTags(familyKeyInfo);
            DependencyService.Get<INotificationService>()?.UpdateHub(tags);
        });
    }

    /// <summary>
    /// CALMEREX に通知の受け取り設定を送る
    /// </summary>
    public static void UpdateCalmerexNotification()
    {
        if (ViewModelLocator.Resolve<ISettingsService>().IsNotificationEnabled)
        {
            TealiumSettings.EnableNotificationForCalmerex();
        }
        else
        {
            TealiumSettings.DisableNotificationForCalmerex();
        }
    }
}
