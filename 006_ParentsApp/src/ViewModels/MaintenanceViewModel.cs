/*
 * Backs the maintenance screen: it turns maintenance info passed as navigation data into a visible
 * time range, and offers a command that opens the maintenance FAQ in the external browser.
 * IsTapped is shared between the command's action and its can-execute check to block repeated taps
 * while the page is opening. InitializeAsync runs the base initialization first and only then
 * fills TimeLabel and IsTimeDisplay, and navigation data of any other type leaves them unchanged.
 */
using ParentsApp.Common;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.ViewModels.Base;
using ParentsApp.Models.AppInfo;
using ParentsApp.Models;
using System;

namespace ParentsApp.ViewModels
{
    public class MaintenanceViewModel : ViewModelBase
    {
        /// <summary>
        /// タップフラグ
        /// </summary>
        private bool isTapped;
        public bool IsTapped
        {
            get { return isTapped; }
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        /// <summary>
        /// メンテナンス日時 表示
        /// </summary>
        private bool isTimeDisplay;
        public bool IsTimeDisplay
        {
            get { return isTimeDisplay; }
            set
            {
                isTimeDisplay = value;
                RaisePropertyChanged(() => IsTimeDisplay);
            }
        }

        /// <summary>
        /// メンテナンス日時
        /// </summary>
        private string timeLabel;
        public string TimeLabel
        {
            get { return timeLabel; }
            set
            {
                timeLabel = value;
                RaisePropertyChanged(() => TimeLabel);
            }
        }

        /// <summary>
        /// FAQを開く
        /// </summary>
        public ICommand OpenFAQPageCommand => new Command(
            async item =>
            {
                // While IsTapped is true the can-execute predicate below returns false, so a
                // second tap during the await is rejected; it is reset only after OpenFAQPageAsync
                // completes.
                IsTapped = true;

                await OpenFAQPageAsync();

                (OpenFAQPageCommand as Command)?.ChangeCanExecute();
                IsTapped = false;
            },
            item =>
            {
                return !IsTapped;
            });

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            //メンテナンス情報に変換
            if (navigationData is AppMaintenanceInfoModel)
            {
                AppMaintenanceInfoModel data = (AppMaintenanceInfoModel)navigationData;

                // The time row is hidden only when both ends are empty; if just one is set, the
                // label keeps the separator, e.g. start "10:00" with an empty end gives "10:00 ~
                // ".
                if(string.IsNullOrEmpty(data.MaintenanceStartDateAndTime) && string.IsNullOrEmpty(data.MaintenanceEndDateAndTime))
                {
                    //日時を表示しない
                    IsTimeDisplay = false;
                    TimeLabel = string.Empty;
                }
                else
                {
                    //日時を表示する
                    IsTimeDisplay = true;
                    // Both strings are shown exactly as received; no parsing or date formatting is
                    // done here.
                    TimeLabel = data.MaintenanceStartDateAndTime + " ~ " + data.MaintenanceEndDateAndTime;
                }
            }
        }

        /// <summary>
        /// FAQを開く
        /// </summary>
        public async Task OpenFAQPageAsync()
        {
            // 設定値からURLを取得する
            string url = Const.URL_MAINTENANCE_FAQ;
            // An empty FAQ URL constant shows an error popup with an OK button instead of opening
            // anything; otherwise the URL opens in the external browser with its title shown.
            if (string.IsNullOrEmpty(url))
            {
                // エラー表示
                await AppEssentialService.DisplayAlert(
                    Const.URL_ERROR_POPUP_TITLE,
                    Const.URL_ERROR_POPUP_COMMENT,
                    Const.POPUP_OK)
                    ;
            }
            else
            {
                // アクセス
                await AppEssentialService.OpenAsync(
                    url,
                    new Microsoft.Maui.ApplicationModel.BrowserLaunchOptions()
                    {
                        LaunchMode = Microsoft.Maui.ApplicationModel.BrowserLaunchMode.External,
                        TitleMode = Microsoft.Maui.ApplicationModel.BrowserTitleMode.Show
                    });
            }
        }
    }
}
