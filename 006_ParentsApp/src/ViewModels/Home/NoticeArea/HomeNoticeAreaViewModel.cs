/*
 * Drives the home screen's emergency notice strip. SetModel takes the first notice and shows its
 * title only when both serial and title are non-empty, otherwise hiding the strip. A tap checks
 * connectivity, opens the news detail page for that serial, then fetches the article title through
 * the authenticated or no-auth news API and passes it to the helper's measurement event.
 * InitializeAsync must run before a tap because it resolves the news service, and SetModel
 * supplies the notice and helper the tap uses.
 */
using Microsoft.Maui.Controls;
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Models.News;
using ParentsApp.Services.News;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.ViewModels.Home.NoticeArea
{
    public class HomeNoticeAreaViewModel : TappableViewModel
    {
        private const string EmergencyEventName = "event_home_information_detail";

        private INewsService _newsService = null;
        private HomeViewModelHelper _helper;
        private EmergencyNoticeModel _model;

        /// <summary>
        /// Holds the placeholder label text until SetModel either sets a title or clears it to an
        /// empty string.
        /// </summary>
        private string emergencyNoticeTitle
            = Const.DEFAULT_LABEL_TEXT;

        private bool isEmergencyNotice;
        public bool IsEmergencyNotice
        {
            get => isEmergencyNotice;
            set
            {
                isEmergencyNotice = value;
                RaisePropertyChanged(() => IsEmergencyNotice);
            }
        }

        /// <summary>
        /// 緊急のお知らせに表示するタイトル
        /// </summary>
        public string EmergencyNoticeTitle
        {
            get => emergencyNoticeTitle;
            set
            {
                emergencyNoticeTitle = value;
                RaisePropertyChanged(() => EmergencyNoticeTitle);
            }
        }

        /// <summary>
        /// ニュース詳細画面に遷移するコマンド
        /// </summary>
        public ICommand NavigateToNewsDetailCommand =>
                new Command(

                execute: async () =>
                {
                    // The finally clears IsTapped even when navigation or measurement throws, so
                    // the strip remains tappable afterwards.
                    try
                    {
                        IsTapped = true;
                        await NavigateToNewsDetailAsync();
                        ((Command)NavigateToNewsDetailCommand).ChangeCanExecute();
                    }
                    finally
                    {
                        IsTapped = false;
                    }
                },

                canExecute: () =>
                {
                    return !IsTapped;
                });

        public HomeNoticeAreaViewModel()
        {
        }

        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);
            _newsService = ViewModelLocator.Resolve<INewsService>();
        }

        /// <summary>
        /// 緊急のお知らせのデータ代入
        /// </summary>
        public void SetModel(List<EmergencyNoticeModel> models, HomeViewModelHelper helper)
        {
            // A null or empty list gives no notice; only the first entry of a longer list is used.
            _model = models != null && models.Count > 0 ? models.FirstOrDefault() : null;
            _helper = helper;

            // 緊急のお知らせのサムネイル、お知らせの両方に値が入っている時のみ、緊急のお知らせを表示する
            if (_model != null) 
            {
                if (!string.IsNullOrEmpty(_model.Serial) && !string.IsNullOrEmpty(_model.Title))
                {
                    IsEmergencyNotice = true;
                    EmergencyNoticeTitle = _model.Title;
                }
                else
                {
                    Clear();
                }
            }
            else
            {
                Clear();
            }
        }

        private void Clear()
        {
            IsEmergencyNotice = false;
            EmergencyNoticeTitle = string.Empty;
        }

        /// <summary>
        /// ニュース詳細画面に遷移する
        /// </summary>
        private async Task NavigateToNewsDetailAsync()
        {
            // インターネット接続判定
            if (!IsConnected)
            {
                // An offline tap only shows the alert; no navigation and no measurement take
                // place.
                await AppEssentialService.DisplayAlert(Const.COMMUNICATION_ERROR_TITLE, Const.COMMUNICATION_ERROR_MESSAGE, Const.POPUP_ACCEPT);
                return;
            }

            // コンテンツシリアルが取得できない場合は以降の処理はしない
            var contentSerial = _model?.Serial;
            if (string.IsNullOrEmpty(contentSerial))
            {
                return;
            }

            var newsDetailViewModelData = new NewsDetailViewModelData
            {
                ContentSerial = contentSerial
            };
            // Navigation comes first; the measurement data below is gathered only after the detail
            // page has been opened.
            await NavigationService.NavigateToAsync<NewsDetailViewModel>(newsDetailViewModelData);

            // 計測値用データ取得
            var familyInfo = await GetMesureInfoAsync();
            // Uses the displayed child when its index is inside the list, otherwise the last
            // child, or an empty string when there are no children; with two children and
            // DisplayChildren of 2, the second child's serial is used.
            var childSerial = familyInfo.Children.Count > SettingsService.DisplayChildren ?
                familyInfo.Children[SettingsService.DisplayChildren].ChildSerial : familyInfo.Children.LastOrDefault()?.ChildSerial ?? string.Empty;

            // Signed-in users fetch the article with their parent serial and session id; the last
            // helper argument is true in this branch and false in the no-auth branch.
            if (!AppCacheService.IsNoAuth)
            {
                // 本文記事抽出処理共通
                var request = new NewsDetailRequestModel
                {
                    ParentSerial = familyInfo.ParentSerial,
                    ContentSerial = contentSerial
                };
                var response = await _newsService.GetNewsItemAsync(request, Session.Id);
                // An empty response or an item without news entries yields a null title.
                var title = response.FirstOrDefault()?.News?.FirstOrDefault()?.Title;

                // 緊急のお知らせ計測
                await _helper.EmergensyArticleMeasureEvent(EmergencyEventName, contentSerial, title, childSerial, !AppCacheService.IsNoAuth);
            }
            else
            {
                var request = new NewsDetailRequestModel
                {
                    ContentSerial = contentSerial
                };
                // The no-auth request carries only the content serial.
                var response = await _newsService.GetNewsItemNoAuthAsync(request);
                var title = response.FirstOrDefault()?.News?.FirstOrDefault()?.Title;

                // 緊急のお知らせ計測
                await _helper.EmergensyArticleMeasureEvent(EmergencyEventName, contentSerial, title, childSerial, !AppCacheService.IsNoAuth);
            }
        }

        /// <summary>
        /// 計測用データを取得する
        /// </summary>
        /// <returns></returns>
        private async Task<FamilyKeyInfoResponseDataModel> GetMesureInfoAsync()
        {
            try
            {
                // If the fresh fetch throws for any reason, falls back to the popped family info
                // so measurement still gets a parent serial and children list.
                return await AccountUtil.GetFamilyKeyInfoAsync();
            }
            catch
            {
                return await AccountUtil.PopFamilyKeyInfoAsync();
            }
        }
    }
}
