/*
 * Sends one Tealium event whose parameters come from the shared delivery parameters that
 * MeasureUtils builds with the UID included. The parameter build is awaited inside the try, so a
 * failure there or in tracking is recorded to Crashlytics and is not passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Models.Measure;
using Microsoft.Maui.Controls;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// 会員拒否画面MemberChildLoginViewModelHelper
    /// </summary>
    public class MemberChildLoginViewModelHelper
    {
        

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MemberChildLoginViewModelHelper()
        {
            
        }

        #region Tealiumイベント
        /// <summary>
        /// 閲覧時Tealium
        /// child Deliver系しか使わない
        /// </summary>
        public async Task MeasureEventDuplicatedDialog(string eventName)
        {
            try
            {
                // 共通計測情報生成
                Dictionary<string, object> eventKeyValue = await MeasureUtils.CreateParamDelivaryInfos(new MeasureContentDeliveryInfoModel
                {
                    IsSendUID = true
                });

                // The dictionary comes entirely from MeasureUtils; no keys are added here.
                TealiumSettings.TrackEvent(eventName, eventKeyValue);
            }
            catch (Exception e)
            {
                // Tealiumの例外
                ;
                Microsoft.Maui.Controls.DependencyService.Get<ICrashlyticsService>()?.RecordException(e);

            }
        }
        #endregion

    }
}
