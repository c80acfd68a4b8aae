/*
 * Wraps the delivery info endpoints under "enquete" on the app server, and keeps a local JSON copy
 * of delivery info in settings. The get, update and delete calls pass each response header to the
 * request provider's HandleApiResponse. The two bool getters skip that step and turn any exception
 * into false.
 */
using ParentsApp.Helpers;
using ParentsApp.Models.DeliveryInfo;
using ParentsApp.Models.Types;
using ParentsApp.Services.Address;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Services.Settings;

namespace ParentsApp.Services.DeliveryInfo
{
    public class DeliveryInfoService : IDeliveryInfoService
    {
        private readonly IAddressService addressService;
        private readonly IRequestProvider requestProvider;
        private readonly ISettingsService settingsService;

        /// <summary>
        /// The server URL is read once, when the service is constructed.
        /// </summary>
        private readonly string server = App.AppConfigs.AppServerUrl;
        private readonly string apiUrlBase = "enquete";

        public DeliveryInfoService(IAddressService addressService, IRequestProvider requestProvider, ISettingsService settingsService)
        {
            this.addressService = addressService;
            this.requestProvider = requestProvider;
            this.settingsService = settingsService;
        }

        /// <summary>
        /// Returns ResponseData as is, which may be null if the response carries none.
        /// </summary>
        public virtual async Task<DeliveryInfoResponseDataModel> GetDeliveryInfoAsync(string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/getInfo");

            var result = await requestProvider.GetAsyncByPost<DeliveryInfoResponseModel>(uri, null, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }

        /// <summary>
        /// Returns true only when the return code equals the success value. Any exception gives
        /// false. It differs from GetDeliveryInfoAsyncRetry only by calling PostAsync with a null
        /// body instead of GetAsyncByPost.
        /// </summary>
        public async Task<bool> GetDeliveryInfoAsyncNoRetry(string session)
        {
            try
            {
                var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/getInfo");
                var result = await requestProvider.PostAsync<DeliveryInfoResponseModel>(uri, (DeliveryInfoResponseModel)null, session);

                return result.ResponseHeader.ReturnCode == ResponseType.Success.Value;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> GetDeliveryInfoAsyncRetry(string session)
        {
            try
            {
                var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/getInfo");
                var result = await requestProvider.GetAsyncByPost<DeliveryInfoResponseModel>(uri, null, session);

                return result.ResponseHeader.ReturnCode == ResponseType.Success.Value;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The header goes to HandleApiResponse first. The return code is then compared with the
        /// success value to form the result.
        /// </summary>
        public virtual async Task<bool> DeleteDeliveryInfoAsync(DeliveryInfoDeleteRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/deleteInfo");

            var result = await requestProvider.GetAsyncByPost<DeliveryInfoDeleteResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseHeader.ReturnCode == ResponseType.Success.Value;
        }

        public virtual async Task<DeliveryInfoUpdateResponseDataModel> UpdateDeliveryInfoAsync(DeliveryInfoUpdateRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/updateInfo");

            var result = await requestProvider.GetAsyncByPost<DeliveryInfoUpdateResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }

        /// <summary>
        /// Replaces any stored delivery info with the serialized model, after a 10 ms delay.
        /// </summary>
        public async Task PushDeliveryInfoAsync(DeliveryInfoModel data)
        {
            await Task.Delay(10);
            var json = JsonHelper.SerializeToJson(data);
            settingsService.DeliveryInfoData = json;
        }

        /// <summary>
        /// Reads the stored copy without clearing it. When nothing is stored, it returns a new
        /// empty DeliveryInfoModel, never null.
        /// </summary>
        public async Task<DeliveryInfoModel> PopDeliveryInfoAsync()
        {
            await Task.Delay(10);

            var deliveryInfo = new DeliveryInfoModel();

            var json = settingsService.DeliveryInfoData;
            if (!string.IsNullOrEmpty(json))
            {
                deliveryInfo = JsonHelper.DeserializeFromJson<DeliveryInfoModel>(json);
            }

            return deliveryInfo;
        }
    }
}
