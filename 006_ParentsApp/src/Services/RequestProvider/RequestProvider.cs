/*
 * Sends JSON requests to the web API. Each call builds a new HttpClient, optionally carrying the
 * session header, and passes the response through HandleHttpResponse, which turns failed statuses
 * into typed exceptions. It then deserializes the body with the shared camel-case settings. Only
 * GetAsyncByPost recovers from a session error: it catches the 460/470 SessionNullException and,
 * under the static AuthAsyncLock, calls RetryGetAsyncByPost. That method renews the session
 * through the auth service, stores the new token in settings and resends the same request.
 * HandleApiResponse separately turns the API's own return code in a response header model into
 * exceptions.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Base;
using ParentsApp.Models.Types;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using static ParentsApp.Common.Const;


namespace ParentsApp.Services.RequestProvider
{
    public class RequestProvider : IRequestProvider
    {
        /// <summary>
        /// Static, so every instance shares it and session renewals from concurrent calls run one
        /// at a time.
        /// </summary>
        public static AsyncLock AuthAsyncLock = new AsyncLock();
        /// <summary>
        /// Used only when reading responses; request bodies are serialized with JsonConvert
        /// defaults, so camel-casing and enum strings apply to deserialization only.
        /// </summary>
        private readonly JsonSerializerSettings serializerSettings;
        private IAuthService authService;
        private ISettingsService settingsService;

        public RequestProvider()
        {
            // Property names are matched in camelCase, dates are converted to local time, and JSON
            // nulls are skipped instead of assigned.
            serializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                DateTimeZoneHandling = DateTimeZoneHandling.Local,
                NullValueHandling = NullValueHandling.Ignore
            };

            // Lets enum members be read from their names rather than only from numbers.
            serializerSettings.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter());
        }

        //Get Request
        public virtual async Task<TResult> GetAsync<TResult>(string uri, string session = "")
        {
            // No Init call and no catch here, so a 460/470 response reaches the caller as
            // SessionNullException.
            var httpClient = CreateHttpClient(session);
            var response = await httpClient.GetAsync(uri);

            await HandleHttpResponse(response);
            var serialized = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<TResult>(serialized, serializerSettings);
            return result;
        }

        public virtual async Task<TResult> GetAsyncByPost<TResult>(string uri, object obj, string session = "", string noAuthToken="")
        {
            // Must run before the catch below, because RetryGetAsyncByPost uses authService and
            // settingsService.
            Init();

            TResult result = default(TResult);
            try
            {
                var httpClient = CreateHttpClient(session);
                if (!string.IsNullOrEmpty(noAuthToken))
                {
                    // Adds the API-KEY header only when a token is supplied.
                    AddNoAuthTokenParameter(httpClient, noAuthToken);
                }

                var content = new StringContent(JsonConvert.SerializeObject(obj));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                var response = await httpClient.PostAsync(uri, content);

                await HandleHttpResponse(response);
                var contentStr = await response.Content.ReadAsStringAsync();

                result = JsonConvert.DeserializeObject<TResult>(contentStr, serializerSettings);
            }
            catch(SessionNullException e)
            {
                // RetryGetAsyncByPost runs synchronously, so the lock is held for the whole
                // renewal and resend.
                using (await AuthAsyncLock.LockAsync())
                {
                    // The noAuthToken is passed into the retry's header slot, so the retry sends
                    // it as API-KEY as well.
                    result = RetryGetAsyncByPost<TResult>(uri, obj, e.HttpStatusCode, noAuthToken);
                }
            }


            return result;
        }

        //Post Request
        public virtual async Task<TResult> PostAsync<TResult>(string uri, TResult data, string session = "", string header = "")
        {
            HttpClient httpClient = CreateHttpClient(session);
            if (!string.IsNullOrEmpty(header))
            {
                // The given string becomes a header name whose value is a fresh GUID on each call.
                AddHeaderParameter(httpClient, header);
            }
            

            // The data object is serialized and deserialized as the same type TResult.
            var content = new StringContent(JsonConvert.SerializeObject(data));
            content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            var response = await httpClient.PostAsync(uri, content);

            await HandleHttpResponse(response);

            string convertStr = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<TResult>(convertStr, serializerSettings);
            return result;
        }

        //Sso Post Request
        public virtual async Task<TResult> PostAsync<TResult>(string uri, string data, string clientId = "", string clientSecret = "")
        {
            // The form body is sent verbatim without a session header; clientId and clientSecret
            // are not read.
            HttpClient httpClient = CreateHttpClient(string.Empty);

            var content = new StringContent(data);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            var response = await httpClient.PostAsync(uri, content);

            await HandleHttpResponse(response);

            var contentSerialized = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<TResult>(contentSerialized, serializerSettings);
            return result;
        }

        //Sso Post Request
        public virtual async Task<bool> PostSsoAsync<TResult>(string uri, string data)
        {
            // Uses a bare client without the Accept header, and the response is not inspected, so
            // any request that completes yields true.
            HttpClient httpClient = new HttpClient();
            var content = new StringContent(data);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            await httpClient.PostAsync(uri, content);

            return true;
        }

        //Put Request
        public virtual async Task<TResult> PutAsync<TResult>(string uri, TResult data, string session = "", string header = "")
        {
            // Same flow as the JSON PostAsync, using PUT.
            HttpClient httpClient = CreateHttpClient(session);
            if (!string.IsNullOrEmpty(header))
            {
                AddHeaderParameter(httpClient, header);
            }
            var content = new StringContent(JsonConvert.SerializeObject(data));
            content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            var response = await httpClient.PutAsync(uri, content);

            await HandleHttpResponse(response);

            string convertStr = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<TResult>(convertStr, serializerSettings);
            return result;
        }

        public virtual async Task HandleApiResponse(ResponseHeaderModel responseHeader)
        {

            // Only a non-success return code is examined; a code matching none of the three
            // termination values below returns without throwing.
            if (responseHeader.ReturnCode != ResponseType.Success.Value)
            {
                await Task.Delay(10);

                // Checked before the return code, so this error code always gives
                // CreateAccountInvalidException whatever the termination type.
                if (responseHeader.ErrorCode == REGIST_CHECK_INVALID_ERROR_CODE)
                {
                    throw new CreateAccountInvalidException(responseHeader.ErrorCode);
                }

                if (responseHeader.ReturnCode == ResponseType.AbnormalTermination.Value)
                {
                    throw new ServiceWebApiException(ResponseType.AbnormalTermination, responseHeader.ErrorCode);
                }

                if (responseHeader.ReturnCode == ResponseType.WarningTermination.Value)
                {
                    throw new ServiceWebApiException(ResponseType.WarningTermination, responseHeader.ErrorCode);
                }

                if (responseHeader.ReturnCode == ResponseType.CriticalTermination.Value)
                {
                    throw new ServiceWebApiException(ResponseType.CriticalTermination, responseHeader.ErrorCode);
                }
            }
        }

        private HttpClient CreateHttpClient(string session = "")
        {
            HttpClient httpClient = new HttpClient();
            // Each call gets its own client, so headers added later apply only to that one
            // request.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            if (!string.IsNullOrEmpty(session))
            {
                // The session key travels as the X-LOCAL-APP-HTTPS-KEY header; an empty session
                // sends no such header.
                httpClient.DefaultRequestHeaders.Add("X-LOCAL-APP-HTTPS-KEY", session);
            }

            return httpClient;
        }

        private void AddHeaderParameter(HttpClient httpClient, string parameter)
        {
            if (httpClient == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(parameter))
            {
                return;
            }

            httpClient.DefaultRequestHeaders.Add(parameter, Guid.NewGuid().ToString());
        }

        private void AddNoAuthTokenParameter(HttpClient httpClient, string noAuthToken)
        {
            if (httpClient == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(noAuthToken))
            {
                return;
            }

            httpClient.DefaultRequestHeaders.Add("API-KEY", noAuthToken);
        }

        private async Task HandleHttpResponse(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                // Read before branching so the body can be carried in the exception.
                var content = await response.Content.ReadAsStringAsync();
                // 401 and 403 both become HttpAuthenticationException.
                if (response.StatusCode == HttpStatusCode.Forbidden || response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new HttpAuthenticationException(content);
                }
                else if (response.StatusCode == ((HttpStatusCode)460))
                {
                    throw new SessionNullException(460);
                }
                else if (response.StatusCode == ((HttpStatusCode)470))
                {
                    throw new SessionNullException(470);
                }

                // Any other failure, for example a 404, becomes HttpRequestExceptionEx with the
                // status and body.
                throw new HttpRequestExceptionEx(response.StatusCode, content);
            }
        }

        private TResult RetryGetAsyncByPost<TResult>(string uri, object obj, int httpStatusCode, string header = "")
        {

            // sessionKey may be null, in which case sessionid is sent as null.
            var sessionKey = authService.PopSessionKey(true);

            var updateRequest = new Dictionary<string, string>
            {
                ["sessionid"] = sessionKey?.Id,
                ["authid"] = authService.PopSessionAuthId(),
                ["app_id"] = App.AppConfigs.AppId
            };
            // Runs the async update on the thread pool and blocks on .Result below, so this method
            // stays synchronous.
            var updateResponseTask = Task.Run<SessionResponseModel>(async() => await authService.Update(updateRequest));
            SessionResponseModel updateResponse = null;
            try
            {
                // A failing update surfaces here as AggregateException and is wrapped by the catch
                // below.
                updateResponse = updateResponseTask.Result;

                // Any result other than exactly "OK" counts as a failed renewal.
                if (string.Compare(updateResponse.Result, "OK") != 0)
                {
                    throw new Exception($"updateResponse.Result:{updateResponse.Result}");
                }

                // The new session is pushed, then read back so its id can be saved as the access
                // token.
                authService.PushSession(updateResponse);



                var newSessionId = authService.PopSessionKey(true);
                settingsService.AuthAccessToken = newSessionId.Id;
            }
            catch (Exception ex)
            {
                // Any renewal failure reaches GetAsyncByPost's caller as SessionNullException with
                // the original status and inner exception.
                throw new SessionNullException($"RetryGetAsyncByPost failed. httpStatusCode:{httpStatusCode}, innerException:{ex} ", ex);
            }

            // The resend uses the token just written to settings as its session header.
            var newSessionIdStr = settingsService.AuthAccessToken;

            var resultTask = Task.Run(async () => {
                HttpClient httpClient = CreateHttpClient(newSessionIdStr);
                if (!string.IsNullOrEmpty(header))
                {
                    AddNoAuthTokenParameter(httpClient, header);
                }

                var content = new StringContent(JsonConvert.SerializeObject(obj));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                var response = await httpClient.PostAsync(uri, content);

                // There is no further retry; a second 460/470 or other failure propagates, wrapped
                // in AggregateException by .Result.
                await HandleHttpResponse(response);
                var contentStrTask = response.Content.ReadAsStringAsync();
                var contentStr = await contentStrTask;
                var serialized = contentStr;

                return await Task.Run(() => JsonConvert.DeserializeObject<TResult>(serialized, serializerSettings));

            });

            return resultTask.Result;
        }



        private void Init()
        {
            // Resolves each service only once and keeps it for later calls.
            if (this.authService == null)
            {
                this.authService = ViewModelLocator.Resolve<IAuthService>();
            }

            if (this.settingsService == null)
            {
                this.settingsService = ViewModelLocator.Resolve<ISettingsService>();
            }
        }
    }
}
