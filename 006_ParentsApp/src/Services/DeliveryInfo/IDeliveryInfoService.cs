using System.Threading.Tasks;
using ParentsApp.Models.DeliveryInfo;
namespace ParentsApp.Services.DeliveryInfo
{
    /// <summary>
    /// The Retry and NoRetry variants return only whether the account usage flag is present, not
    /// the data. DeleteDeliveryInfoAsync also removes account data, print data and all files. Push
    /// and Pop hold DeliveryInfoModel values on a stack.
    /// </summary>
    public interface IDeliveryInfoService
    {
        /// <summary>
        /// 発送状況情報取得
        /// </summary>
        /// <param name="session">session情報</param>
        /// <returns>発送状況情報</returns>
        Task<DeliveryInfoResponseDataModel> GetDeliveryInfoAsync(string session);

        /// <summary>
        /// 発送状況情報取得(リトライなし)
        /// </summary>
        /// <param name="session">session情報</param>
        /// <returns>bool アカウント使用区分有無</returns>
        Task<bool> GetDeliveryInfoAsyncNoRetry(string session);

        /// <summary>
        /// 発送状況情報取得(リトライあり)
        /// </summary>
        /// <param name="session">session情報</param>
        /// <returns>bool アカウント使用区分有無</returns>
        Task<bool> GetDeliveryInfoAsyncRetry(string session);

        /// <summary>
        /// 発送状況情報削除
        ///  ┣ アカウント情報データ削除
        ///  ┣ 人影印刷情報データ削除
        ///  ┗ ファイル全消し
        /// </summary>
        /// <param name="request">リクエスト</param>
        /// <param name="session">session情報</param>
        /// <returns>発送状況の削除</returns>
        Task<bool> DeleteDeliveryInfoAsync(DeliveryInfoDeleteRequestModel request, string session);

        /// <summary>
        /// 発送状況情報更新
        /// </summary>
        /// <param name="request">ディープリンクキー</param>
        /// <param name="session">session情報</param>
        /// <returns>発送状況情報</returns>
        Task<DeliveryInfoUpdateResponseDataModel> UpdateDeliveryInfoAsync(DeliveryInfoUpdateRequestModel request, string session);

        /// <summary>
        /// プッシュ情報をスタックに追加する
        /// </summary>
        Task PushDeliveryInfoAsync(DeliveryInfoModel data);

        /// <summary>
        /// プッシュ情報をスタックからポップする
        /// </summary>
        Task<DeliveryInfoModel> PopDeliveryInfoAsync();
    }
}
