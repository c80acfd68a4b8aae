/*
 * Fetches the family key info (parent serial, prefecture, interests, children) from the app
 * server, keeps it as JSON in the app cache, and derives push-notification tags from it.
 * PopFamilyKeyInfoAsync is the main entry point: under a lock it returns the cached copy, or it
 * calls keyinfo/getInfo. It then gives each child a stable on-device AppSerial and a default
 * nickname by comparing against the previous cached list, stores the result, and starts tag
 * registration and an analytics event without awaiting them. SubscribeTags turns a model into a
 * tag set, gated by the notification settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Models.Types;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Services.Settings;

namespace ParentsApp.Services.FamilyKey
{
    public class FamilyKeyService : IFamilyKeyService
    {
        /// <summary>
        /// Static, so all instances share one lock and concurrent PopFamilyKeyInfoAsync calls are
        /// serialized instead of each finding an empty cache and fetching.
        /// </summary>
        static AsyncLock _asyncLock = new AsyncLock();

        private readonly IRequestProvider requestProvider;
        private readonly ISettingsService settingsService;
        private readonly IAppCacheService appCacheService;
        private readonly IAuthService authService;

        /// <summary>
        /// Uses AppServerUrl, whereas the email and family services post to CommonServerUrl.
        /// </summary>
        private readonly string server = App.AppConfigs.AppServerUrl;

        private readonly string apiUrlBase = "keyinfo";

        /// <summary>
        /// Event name that MeasureEvent records after tags are sent following a fresh fetch.
        /// </summary>
        private readonly string eventEditInfo = "event_regist_child_info";

        public FamilyKeyService(
            IRequestProvider requestProvider,
            ISettingsService settingsService,
            IAppCacheService appCacheService,
            IAuthService authService)
        {
            this.requestProvider = requestProvider;
            this.settingsService = settingsService;
            this.appCacheService = appCacheService;
            this.authService = authService;
        }

        /// <summary>
        /// Returns the data only after InsertAddressCodeAndAppSerialAsync has merged AppSerials
        /// from the cached copy and written the merged model back, so calling this also refreshes
        /// the cache.
        /// </summary>
        public async Task<FamilyKeyInfoResponseDataModel> GetFamilyKeyInfoAsync(string session)
        {
            var apiResult = await GetFamilyKeyInfoAsyncInternal(session);

            return await InsertAddressCodeAndAppSerialAsync(apiResult.ResponseData);
        }

        /// <summary>
        /// A null model is ignored and leaves the cached JSON as it was; otherwise the whole
        /// serialized model replaces it.
        /// </summary>
        public async Task PushFamilyKeyInfoAsync(FamilyKeyInfoResponseDataModel obj)
        {
            await Task.Delay(10);
            if (obj != null)
            {
                appCacheService.FamilyKeyInfo = JsonHelper.SerializeToJson(obj);
            }
        }
        /// <summary>
        /// Cache-first read: when the cached string is null or empty, the server is queried with
        /// the session id from authService.PopSessionKey(true); a null session object passes a null
        /// session.
        /// </summary>
        public virtual async Task<FamilyKeyInfoResponseDataModel> PopFamilyKeyInfoAsync()
        {
            await Task.Delay(10);
            FamilyKeyInfoResponseDataModel ret;
            using (await _asyncLock.LockAsync())
            {
                string customjson = appCacheService.FamilyKeyInfo;
                if (string.IsNullOrEmpty(customjson))
                {
                    var sessionObj = authService.PopSessionKey(true);

                    ret = await GetFamilyKeyInfoAsync(sessionObj?.Id);

                    // GetFamilyKeyInfoAsync has already cached this model, so this writes it a
                    // second time. The tag sending that follows is discarded with _ rather than
                    // awaited, and that method catches its own exceptions.
                    await PushFamilyKeyInfoAsync(ret);

                    // Push Tags to Services
                    _ = SendPushTagsAndSendAnalysisLogs(ret);
                }
                else
                {
                    // Cache hit: neither a network call nor tag sending happens on this path.
                    ret = JsonHelper.DeserializeFromJson<FamilyKeyInfoResponseDataModel>(customjson);
                }
            }

            return ret;
        }

        /// <summary>
        /// Collects into a HashSet so that a tag produced twice appears only once in the returned
        /// array, e.g. the same school year for two children, or a relation tag equal to the direct
        /// code.
        /// </summary>
        public async Task<string[]> SubscribeTags(FamilyKeyInfoResponseDataModel obj)
        {
            await Task.Delay(10);
            var tags = new HashSet<string>();
            // Location, interest, school-year, style and former-member tags all depend on this one
            // general setting; with it off, only the serial-based tags below can be added.
            if (settingsService.IsNotificationEnabled)
            {
                // 居住地
                if (!string.IsNullOrEmpty(obj.PrefCode))
                {
                    // The direct tag is the prefix plus the code. The code is then looked up in
                    // PrefectureType.Values and each of its relation tags is added with the same
                    // prefix, so a code with two relation tags yields three tags.
                    tags.Add(string.Concat(Const.TagPrefectureTypePrefix, obj.PrefCode));

                    var prefecture = PrefectureType.Values.ToList()
                        .FirstOrDefault(a => a.Value == obj.PrefCode);
                    if (prefecture == null)
                    {
                        // ここに来たら区分値の取得に失敗しているので、何もしない
                    }
                    else
                    {
                        prefecture.RelationTags.ToList().ForEach(relationTag =>
                            {
                                tags.Add(Const.TagPrefectureTypePrefix + relationTag);
                            });
                    }
                }

                // 興味・関心
                if (obj.Interests?.Count > 0)
                {
                    foreach (var interest in obj.Interests)
                    {
                        // One tag per interest type code; a null or empty Interests list adds
                        // none.
                        tags.Add(string.Concat(Const.TagInterestPrefix, interest.InterestTypeCode));
                    }
                }

                if (obj.Children?.Count > 0)
                {
                    // 学年
                    // スタイルタグ
                    // お子様不会員フラグ
                    var children = obj.Children;
                    foreach (var c in children)
                    {
                        // School year, and style below it, follow the prefecture pattern: a direct
                        // tag, then relation tags when the code is a known value.
                        if (!string.IsNullOrEmpty(c.SchoolYear))
                        {
                            tags.Add(string.Concat(Const.TagSchoolYearTypePrefix, c.SchoolYear));

                            var schoolYears = SchoolYearType.Values.ToList()
                                .FirstOrDefault(a => a.Value == c.SchoolYear);
                            if (schoolYears == null)
                            {
                                // ここに来たら区分値の取得に失敗しているので、何もしない
                            }
                            else
                            {
                                schoolYears.RelationTags.ToList().ForEach(relationTag =>
                                    {
                                        tags.Add(Const.TagSchoolYearTypePrefix + relationTag);
                                    });
                            }
                        }

                        if (!string.IsNullOrEmpty(c.StyleCode))
                        {
                            tags.Add(string.Concat(Const.TagStyleTypePrefix, c.StyleCode));

                            var styleType = StyleType.Values.ToList()
                                .FirstOrDefault(a => a.Value == c.StyleCode);
                            if (styleType == null)
                            {
                                // ここに来たら区分値の取得に失敗しているので、何もしない
                            }
                            else
                            {
                                styleType.RelationTags.ToList().ForEach(relationTag =>
                                    {
                                        tags.Add(Const.TagStyleTypePrefix + relationTag);
                                    });
                            }
                        }
                    }

                    // Added once, however many children carry the former-member flag.
                    if (children.Any(value => value.FormerMemberFlag == Const.FlagOfFormerMember))
                    {
                        tags.Add(Const.TagFormerMemberFlag);
                    }
                }
            }

            // 新コミュニティ、まなびポケ先生、
            // まなびポケ生徒、新生活応援サイト、つながるトーク
            if (!string.IsNullOrEmpty(obj?.ParentSerial))
            {
                // 新コミュニティ
                if (settingsService.IsCommunityNotificationEnabled)
                {
                    // Each serial-based tag is a fixed prefix plus ParentSerial and is gated by
                    // its own setting, so these tags are added even with the general setting off,
                    // except the DL tag, which needs it.
                    tags.Add(string.Concat("PNO", obj.ParentSerial));
                }

                // まなびポケ先生
                if (settingsService.IsSLearningNotificationEnabled)
                {
                    tags.Add(string.Concat("SL", obj.ParentSerial));
                }

                // まなびポケ生徒
                if (settingsService.IsCLearningNotificationEnabled)
                {
                    tags.Add(string.Concat("CL", obj.ParentSerial));
                }

                // 新生活応援サイト
                if (settingsService.IsNotificationEnabled)
                {
                    tags.Add(string.Concat("DL", obj.ParentSerial));
                }

                // つながるトーク
                if (settingsService.IsConnectionTalkNotificationEnabled)
                {
                    tags.Add(string.Concat("CT", obj.ParentSerial));
                }
            }

            // The HashSet gives the array no defined order, so its order carries no meaning.
            return tags.ToArray();
        }

        /// <summary>
        /// Posts with no body; the session alone identifies the user. The full response, header
        /// included, is returned after HandleApiResponse has seen the header.
        /// </summary>
        protected virtual async Task<FamilyKeyInfoResponseModel> GetFamilyKeyInfoAsyncInternal(string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/getInfo");

            var result = await requestProvider.GetAsyncByPost<FamilyKeyInfoResponseModel>(uri, null, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result;
        }

        /// <summary>
        /// Unlike PopFamilyKeyInfoAsync, this reads the cache without taking the lock and never
        /// fetches; it returns null when nothing is cached.
        /// </summary>
        protected async Task<FamilyKeyInfoResponseDataModel> PopFamilyKeyInfoAsyncInternal()
        {
            await Task.Delay(10);
            FamilyKeyInfoResponseDataModel ret = null;
            var customjson = appCacheService.FamilyKeyInfo;
            if (!string.IsNullOrEmpty(customjson))
            {
                ret = JsonHelper.DeserializeFromJson<FamilyKeyInfoResponseDataModel>(customjson);
            }

            return ret;
        }

        /// <summary>
        /// The previous cached model decides the numbering. With a cache, known children keep their
        /// old AppSerial and new children get free numbers; without one, children are numbered by
        /// position. The model is then written to the cache.
        /// </summary>
        protected async Task<FamilyKeyInfoResponseDataModel> InsertAddressCodeAndAppSerialAsync(
            FamilyKeyInfoResponseDataModel model)
        {
            var customjson = await PopFamilyKeyInfoAsyncInternal();
            if (customjson != null)
            {
                // 前回の子供リストにあるシリアルの子供の端末内シリアルをセット
                foreach (var child in model.Children)
                {
                    // Copies AppSerial from the cached child with the same ChildSerial; children
                    // not in the cache keep the AppSerial they arrived with until the next loop.
                    for (var i = 0; i < customjson.Children.Count; i++)
                    {
                        if (child.ChildSerial == customjson.Children[i].ChildSerial)
                        {
                            child.AppSerial = customjson.Children[i].AppSerial;
                        }
                    }
                }

                // 端末内シリアルが決まった子供のシリアル（前回の子供リストにある子供の分）
                var usedSerials = model.Children.Where(x => customjson.Children.Any(y => y.ChildSerial == x.ChildSerial)).Select(x => x.AppSerial).ToList();
                // Example: cached A=1 and B=2, fetched [B, C, D]. B keeps 2, so usedSerials is
                // [2]; C at index 1 tries 2, which is taken, and gets 3; D at index 2 tries 3, now
                // taken, and gets 4.
                foreach (var child in model.Children)
                {
                    // A child new to this fetch gets its 1-based position as AppSerial, e.g. the
                    // third child gets "3", or the next unused number when that one is taken.
                    if (customjson.Children.Any(x => x.ChildSerial == child.ChildSerial) == false)
                    {
                        // GetInfo呼び出しの結果で、前回なかったものは、Index を渡して、名前と一緒にセットする
                        var num = GetIndex(model, child.ChildSerial);

                        // 前回のシリアルと違う場合は、現在の子供リストのIndex+1をセット（使用済みの場合は次の空き番号）
                        var serial = num + 1;
                        // usedSerials holds strings, so each candidate is compared in its string
                        // form.
                        while (usedSerials.Contains(serial.ToString()))
                        {
                            serial++;
                        }
                        child.AppSerial = serial.ToString();
                        // Recording the new serial stops a later new child from getting the same
                        // number.
                        usedSerials.Add(child.AppSerial);
                        // num is the 0-based position, so the default name numbers the child by
                        // position; in the example above, C is named with 2 while its AppSerial is
                        // 3.
                        child.NickName = CheckNickName(num, child.NickName);
                    }
                    else
                    {
                        // 子供名が空の場合は、項目番号付デフォルト値を入れる
                        if (string.IsNullOrEmpty(child.NickName))
                        {
                            // Known children keep their AppSerial; only a missing nickname is
                            // filled in, numbered by current position.
                            var num = GetIndex(model, child.ChildSerial);
                            child.NickName = CheckNickName(num, string.Empty);
                        }
                    }
                }
            }
            else if (model.Children?.Count > 0 && !string.IsNullOrEmpty(model.Children[0].ChildSerial))
            {
                //保護者に子供がいる場合は、現在の子供リストのIndex+1をセット
                foreach (var child in model.Children)
                {
                    // Reached when there is no cache and the first child has a ChildSerial; each
                    // child's AppSerial becomes its 1-based position.
                    var num = GetIndex(model, child.ChildSerial);
                    child.AppSerial = (num + 1).ToString();
                    child.NickName = CheckNickName(num, child.NickName);
                }
            }

            // When neither branch ran, for example with no cache and no serial on the first child,
            // the model is still cached unchanged.
            await PushFamilyKeyInfoAsync(model);

            return model;
        }

        /// <summary>
        /// num arrives 0-based and is made 1-based; each ASCII digit is then shifted to its
        /// fullwidth form ('0' at 48 maps to 65296), e.g. num 11 gives fullwidth "12". The default
        /// name is used only when name is null or empty.
        /// </summary>
        protected string CheckNickName(int num, string name)
        {
            num = (num + 1);
            string str = num.ToString();
            str = Regex.Replace(str, "[0-9]", p =>
            {
                return ((char)(p.Value[0] - 48 + 65296)).ToString();
            });

            if (string.IsNullOrEmpty(name))
            {
                return $"お子さま{str}";
            }
            else return name;
        }

        /// <summary>
        /// 0-based position of the first child whose ChildSerial matches; when none matches,
        /// FirstOrDefault yields 0, the same as the first position.
        /// </summary>
        protected int GetIndex(FamilyKeyInfoResponseDataModel model, string serial)
        {
            return model.Children.
                Select((item, index) => new { Index = index, Value = item })
                .Where(item => item.Value.ChildSerial == serial)
                .Select(item => item.Index)
                .FirstOrDefault();
        }

        /// <summary>
        /// Does nothing when the model or its child list is null. The three calls run in order, so
        /// an exception in one skips the rest; the exception is recorded through the crash service
        /// resolved from DependencyService, or dropped if none resolves.
        /// </summary>
        protected async Task SendPushTagsAndSendAnalysisLogs(FamilyKeyInfoResponseDataModel familyKeyInfo)
        {
            if (familyKeyInfo == null ||
                familyKeyInfo.Children == null)
            {
                return;
            }

            try
            {
                // NotificationHub にプッシュ通信を購読するタグの一覧を指定する
                // リモート通知を受信するために登録するタグを送信
                NotificationUtil.UpdateNotificationHubsOnMainthread(familyKeyInfo);

                // CALMEREX にリモート通知を送信するタグを送信する
                NotificationUtil.UpdateCalmerexNotification();

                MeasureEvent(familyKeyInfo, eventEditInfo);
            }
            catch (Exception ex)
            {
                var crashlyticsService = DependencyService.Resolve<ICrashlyticsService>();
                if (crashlyticsService == null)
                {
                    return;
                }

                crashlyticsService.RecordException(ex, null);
            }
        }

        private void MeasureEvent(FamilyKeyInfoResponseDataModel obj, string eventName)
        {
            try
            {
                var parameters = new Dictionary<string, object>();
                // Keys are numbered from 1 (child1_grade, child1_style, child2_grade, and so on),
                // taken from ProductLineCode and StyleCode; a null child contributes null values.
                for (int i = 0; i < obj.Children.Count; i++)
                {
                    parameters.Add($"child{(i + 1)}_grade", obj.Children[i]?.ProductLineCode);
                    parameters.Add($"child{(i + 1)}_style", obj.Children[i]?.StyleCode);
                }

                // child_number is left out for an empty list, which
                // SendPushTagsAndSendAnalysisLogs lets through because it checks only for null.
                if (obj.Children.Count > 0)
                {
                    parameters.Add("child_number", obj.Children.Count);
                }

                // Any exception here, including one from the tracking call, is swallowed, so it
                // never reaches the crash reporting in the caller.
                TealiumSettings.TrackEvent(eventName, parameters);
            }
            catch (Exception)
            {
            }
        }
    }
}
