/*
 * Keeps the bound switch for saving prints to the camera roll in sync with SettingsService. A
 * changed value starts ToggleSettingAsync on a thread-pool task. That task marks the view busy,
 * waits a second, saves the value and records an on or off event. When the switch is on, it also
 * checks photo-library permission. On iOS, declining the permission dialog sets the property back
 * to false, which runs the toggle sequence again for the off value. BackPageAsync may show the
 * account settings tutorial before navigating back.
 */
using ParentsApp.Common;
using ParentsApp.Services;
using ParentsApp.Services.CameraRoll;
using ParentsApp.Services.Calmerex;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    public class PrintSettingViewModel : ViewModelBase
	{
		private bool isEnablePrintSaveCameraRoll;

		public bool IsEnablePrintSaveCameraRoll
		{
			get { return isEnablePrintSaveCameraRoll; }
			set
			{
				// Only a real change starts a save. The constructor writes the field directly, and
				// when InitializeAsync assigns the same stored value, it passes this check without
				// starting one.
				if (this.isEnablePrintSaveCameraRoll != value)
				{
					this.isEnablePrintSaveCameraRoll = value;
					RaisePropertyChanged(() => IsEnablePrintSaveCameraRoll);

					// This task is not awaited, so the setter returns at once while the save runs
					// in the background.
					Task.Run(async () =>
					{
						await ToggleSettingAsync();
					});
				}
			}
		}

		/// <summary>
		/// Kept only when the page is navigated from account settings. BackPageAsync clears it
		/// after showing the tutorial once.
		/// </summary>
		private AccountSettingViewModel accountSettingViewModel;

		public PrintSettingViewModel()
		{
			this.isEnablePrintSaveCameraRoll = SettingsService.IsEnablePrintSaveCameraRoll;
		}

		public override Task InitializeAsync(object navigationData)
		{
			this.IsEnablePrintSaveCameraRoll = SettingsService.IsEnablePrintSaveCameraRoll;
			if (navigationData is AccountSettingViewModel)
			{
				accountSettingViewModel = (AccountSettingViewModel)navigationData;
			}
			//tealium,calmerex
			TealiumSettings.TrackViewIdName("41.1.11", "print_setting");
			DependencyService.Get<ICalmerexService>().ViewIdName("41.1.11", "print_setting");

			return base.InitializeAsync(navigationData);
		}

		public async Task BackPageAsync()
		{
			if (AppCacheService.IsFromDeferredDeepLink())
			{
				// The null-conditional falls back to a completed task when the page was not opened
				// from account settings.
				await (accountSettingViewModel?.ShowTutorialAsync() ?? Task.CompletedTask);
				accountSettingViewModel = null;
			}

			//Sendメソッドの様にawaitしない非同期処理完了の確認が必要
			await NavigationService.NavigateToPreviousPage();
		}

		private async Task ToggleSettingAsync()
		{
			this.IsBusy = true;
			// The saved value is read after this delay. It reflects the property at that time, not
			// at the moment of the tap.
			await Task.Delay(1000);

			SettingsService.IsEnablePrintSaveCameraRoll = this.IsEnablePrintSaveCameraRoll;
			TealiumSettings.TrackEvent(this.IsEnablePrintSaveCameraRoll ? "event_print_setting_on" : "event_print_setting_off");

			//カメラロールへのアクセス許可確認
			CameraRollAccessConfirmation();
			this.IsBusy = false;
		}

        /// <summary>
        /// カメラロールへのアクセス許可確認
		/// チェックONになった場合にアクセス許可がなかった場合に設定を促す
        /// </summary>
        private async void CameraRollAccessConfirmation()
        {
            // Turning the setting off needs no permission check.
            if (!this.IsEnablePrintSaveCameraRoll)
            {
                return;
            }

            var cameraRollService = DependencyService.Get<ICameraRollService>();

            if (DeviceUtils.IsIOS())
            {
                //カメラロールへのアクセス許可状況確認
                var isAccessGranted = await cameraRollService.AccessConfirmation();

                //権限ない場合
                if (!isAccessGranted)
                {
                    //UIスレッドでメッセージ表示
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        DialogMessage dialogMessage = new(Const.WriteConfirmMessage);

                        if (await AppEssentialService.DisplayAlert(string.Empty, dialogMessage.Message, Const.POPUP_OK, "許可しない", false))
                        {
                            cameraRollService.SendSettingService();//iPhone設定画面への遷移
                        }
                        else//許可しない
                        {
                            IsEnablePrintSaveCameraRoll = false;
                        }
                    });
                }
            }
            else if (DeviceUtils.IsAndroid())
            {
                //カメラロールへのアクセス許可状況確認
                await cameraRollService.AccessConfirmation();
            }
        }
    }
}
