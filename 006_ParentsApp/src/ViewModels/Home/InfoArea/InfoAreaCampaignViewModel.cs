/*
 * Sets up the campaign tab of the home info area, taking its name, list name and a width derived
 * from the screen on phones. Loading and opening campaigns come from the base class, with IsBusy
 * wrapped around initialization and errors sent to HandleException.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Models.CampaignEvent;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.CampaignEvent;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.ViewModels.Home.InfoArea.ListData;

namespace ParentsApp.ViewModels.Home.InfoArea
{
    public class InfoAreaCampaignViewModel : BaseInfoAreaCampaignViewModel
    {
        public InfoAreaCampaignViewModel(IAppCacheService appCacheService,
                                  ISettingsService settingsService,
                                  ICampaignEventService campaignEventService
            ) : base(appCacheService, settingsService, campaignEventService)
        {
            CategoryName = "キャンペーン";
            ListName = "CampaignList";
            // Converts the display width from pixels to device-independent units before scaling
            // it. For example, 1080 px at density 3 gives 360, which is then multiplied by
            // WIDTH_RATE_OVERRIDED.
            if (DeviceUtils.IsIOS() || DeviceUtils.IsAndroid()) {
                var density = DeviceDisplay.MainDisplayInfo.Density;
                var displayWidth = DeviceDisplay.MainDisplayInfo.Width / density;
                this.WidthRequest = displayWidth * WIDTH_RATE_OVERRIDED;
            }
        }

        public override async Task InitializeAsync(object navigationData)
        {
            this.IsBusy = true;
            try
            {
                await base.InitializeAsync(navigationData);

            }
            catch (Exception e)
            {
                await this.HandleException(e);
            }
            finally { 
                this.IsBusy = false;
            }
        }

        protected override async Task openCampaign(ChildCampaignModel item)
        {
            await base.openCampaign(item);
        }

        /// <summary>
        /// Calls the base implementation directly, so callers outside the tab open a campaign the
        /// same way the tab itself does.
        /// </summary>
        public async Task OpenCampaignFromExternal(ChildCampaignModel item)
        {
            await base.openCampaign(item);
        }
    }
}
