/*
 * Sends Tealium measurements for a notification list. Tap events cover child news items and board
 * notices, and screen-view records cover the news list and the board list. Tap events go through
 * MeasureUtils.SendEventFromPushTealium with this class's event-name constants. Screen views send
 * a fixed view id and name pair to both Tealium and the ICalmerexService. Each method records
 * exceptions to Crashlytics, when that service is registered, instead of passing them to the
 * calling view model.
 */
using System;
using ParentsApp.Common;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Calmerex;
using ParentsApp.ViewModels.Base;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.News;
using Microsoft.Maui.Controls;
using ParentsApp.Models.Family;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// お知らせ画面のViewModelHelper
    /// </summary>
    public class NewsViewModelHelper
    {
        /// <summary>
        /// SettingsServiceDI
        /// </summary>
        private ISettingsService _settingsService;
        /// <summary>
        /// FamilyKeyServiceDI
        /// </summary>
        private IFamilyKeyService _familyKeyService;


        /// <summary>
        /// Tealium用の定数はここで保持する
        /// </summary>
        private readonly string eventNameTappedArticle = "event_information_list_detail";
        /// <summary>
        /// Tap event name for board notices; eventNameTappedArticle above is the one used for child
        /// news items.
        /// </summary>
        private readonly string communityEventTapName = "event_information_bbs_list_detail";
        /// <summary>
        /// View id and name pair sent by SendNewsMeasureEvent.
        /// </summary>
        private readonly string viewId = "14.1.0";
        private readonly string viewName = "information_list";
        /// <summary>
        /// Pair sent by SendMyBoardMeasureEvent; its id differs from the news list id only in the
        /// last segment.
        /// </summary>
        private readonly string viewIdMyBoard = "14.1.1";
        private readonly string viewNameMyBoard = "information_bbs_list";

        //通知内容の通知分類
        private const string NoticeCategoryReplyToQuestionTealiumName = "みんなの掲示板_返信";
        /// <summary>
        /// Tealium labels chosen by notice category in MeasureEventTappedCommunityNotice; the
        /// category codes they match are Const values.
        /// </summary>
        private const string NoticeCategoryFavoriteToReplyTealiumName = "みんなの掲示板_ハート";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NewsViewModelHelper()
        {
            _settingsService = ViewModelLocator.Resolve<ISettingsService>();
            _familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
        }

        #region Tealiumイベント
        public void MeasureEventTappedArticle(FamilyKeyInfoResponseDataModel familyKey, ChildNewsItemViewModel childNewsItem)
        {
            try
            {
                // Child news taps send the item's title, serial, slash-formatted notify date,
                // categories and approach tag list, with the two flags passed as true and false.
                MeasureUtils.SendEventFromPushTealium(
                    eventNameTappedArticle,
                    childNewsItem.Title,
                    childNewsItem.Serial,
                    childNewsItem.GetNotifyDateToSlash(),
                    childNewsItem.GetCategories(),
                    true,
                    familyKey,
                    childNewsItem.Model.ApproachTagMeasurementList,
                    false);
            }
            catch (Exception e)
            {
                // Tealiumの例外
                Microsoft.Maui.Controls.DependencyService.Get<ICrashlyticsService>()?.RecordException(e);
            }
        }
        /// <summary>
        /// 掲示板でお知らせをタップした時のイベント計測
        /// </summary>
        /// <param name="familyKey">家族キー情報</param>
        /// <param name="item">お知らせ情報</param>
        public void MeasureEventTappedCommunityNotice(FamilyKeyInfoResponseDataModel familyKey, CommunityNewsItemViewModel item)
        {
            //通知分類
            string noticeCategory = null;
            // A notice category that matches neither constant leaves noticeCategory null, and the
            // event is still sent with that null value.
            if (item.NoticeCategory == Const.NOTICE_CATEGORY_NO_REPLY_TO_QUESTION)
            {
                noticeCategory = NoticeCategoryReplyToQuestionTealiumName;
            }
            else if (item.NoticeCategory == Const.NOTICE_CATEGORY_NO_FAVORITE_TO_REPLY)
            {
                noticeCategory = NoticeCategoryFavoriteToReplyTealiumName;
            }

            try
            {
                // Board notices pass the question sequence number where child news passes its
                // serial, and they also pass the raw NoticeDate, the first flag as false and no
                // tag list.
                MeasureUtils.SendEventFromPushTealium(
                    communityEventTapName,
                    item.Title,
                    item.QuestionSeqNo,
                    item.NoticeDate,
                    noticeCategory,
                    false,
                    familyKey,
                    null,
                    false);
            }
            catch (Exception e)
            {
                // Tealiumの例外
                Microsoft.Maui.Controls.DependencyService.Get<ICrashlyticsService>()?.RecordException(e);
            }
        }

        /// <summary>
        /// ScreenViews掲示板のTealium
        /// </summary>
        public void SendMyBoardMeasureEvent()
        {
            try
            {
                // The same view id and name go to both Tealium and CALMEREX. A Tealium failure skips
                // the CALMEREX call, because both share one try block.
                TealiumSettings.TrackViewIdName(viewIdMyBoard, viewNameMyBoard);
                //Karte側
                Microsoft.Maui.Controls.DependencyService.Get<ICalmerexService>().ViewIdName(viewIdMyBoard, viewNameMyBoard);
            }
            catch (Exception e)
            {
                // Tealiumの例外
                Microsoft.Maui.Controls.DependencyService.Get<ICrashlyticsService>()?.RecordException(e);
            }
        }
        /// <summary>
        /// ScreenViewsお知らせのTealium
        /// </summary>
        public void SendNewsMeasureEvent()
        {
            try
            {
                // A Tealium failure skips the CALMEREX call too. A missing CALMEREX service throws and
                // is recorded to Crashlytics.
                TealiumSettings.TrackViewIdName(viewId, viewName);
                //Karte側
                Microsoft.Maui.Controls.DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
            }
            catch (Exception e)
            {
                // Tealiumの例外
                Microsoft.Maui.Controls.DependencyService.Get<ICrashlyticsService>()?.RecordException(e);
            }
        }

        #endregion
    }
}
