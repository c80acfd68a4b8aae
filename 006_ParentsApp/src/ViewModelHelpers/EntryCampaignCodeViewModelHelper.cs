/*
 * Sends a campaign-code analytics event tagged with a user ID. A logged-in user is identified by
 * the parent serial from the family key service. Otherwise the stored unauthenticated parent
 * serial is used. Both services are resolved from ViewModelLocator when the helper is constructed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModelHelpers
{
    public class EntryCampaignCodeViewModelHelper
    {
        private readonly IFamilyKeyService familyKeyService;

        private readonly ISettingsService settingsService;

        public EntryCampaignCodeViewModelHelper()
        {
            // Resolved here rather than injected, so the locator must already be set up when this
            // helper is created.
            this.familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
            this.settingsService = ViewModelLocator.Resolve<ISettingsService>();
        }

        public async Task MeasureEvent(string eventName, string code, bool isLogin)
        {
            try
            {
                var eventKeyValue = new Dictionary<string, object>();
                eventKeyValue.Add("campaigncode", code);

                // ログイン済かつ、トークン生存のとき（ホーム > 不認証ではないとき）
                if (isLogin)
                {
                    // Taken only on the logged-in path. If this lookup fails, the catch below
                    // drops the event.
                    var familyKeyInfo = await this.familyKeyService.PopFamilyKeyInfoAsync();
                    var parentSerial = familyKeyInfo.ParentSerial;
                    eventKeyValue.Add("UID", parentSerial);
                }
                else
                {
                    // 不認証のとき
                    eventKeyValue.Add("UID", this.settingsService.NoAuthParentSerial);
                }

                // The event name comes from the caller. The payload always holds campaigncode and
                // UID.
                TealiumSettings.TrackEvent(eventName, eventKeyValue);
            }
            catch
            {
            }
        }
    }
}
