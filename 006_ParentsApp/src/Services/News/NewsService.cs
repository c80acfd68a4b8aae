using System.Collections.ObjectModel;
using ParentsApp.Helpers;
using ParentsApp.Models.News;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Services.Settings;

namespace ParentsApp.Services.News
{
    /// <summary>
    /// おしらせサービス
    /// </summary>
    /// <remarks>
    /// 認証済みのおしらせの既読フラグはサーバーが持つ（詳細取得で既読になる）。
    /// タブのバッジ判定に使う既読情報は端末の設定に保存する。
    /// </remarks>
    public class NewsService : INewsService
    {
        private readonly IRequestProvider requestProvider;
        private readonly ISettingsService settingsService;

        readonly string apiUrlBase = "news";
        readonly string apiUrlBaseCommunityNotice = "communitynotice";
        readonly string noAuth = "noauth";

        readonly string noAuthToken = App.AppConfigs.NoAuthToken;

        /// <summary>
        /// おしらせサービス作成
        /// </summary>
        public NewsService(IRequestProvider requestProvider, ISettingsService settingsService)
        {
            this.requestProvider = requestProvider;
            this.settingsService = settingsService;
        }

        /// <summary>
        /// おしらせ取得（おすすめ関係一式込）
        /// </summary>
        public virtual async Task<NewsResponseDataModel> GetNewsAsync(NewsRequestModel familyKeyInfo, string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, apiUrlBase + "/getList");

            NewsResponseModel result = await requestProvider.GetAsyncByPost<NewsResponseModel>(uri, familyKeyInfo, session);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result.ResponseData;
        }

        /// <summary>
        /// 認証版と同じ形式の結果を、セッションなしで取得する。
        /// </summary>
        public virtual async Task<NewsResponseDataModel> GetNewsNoAuthAsync(NewsRequestModel familyKeyInfo)
        {
            // 認証チェックを行わないAPI
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, noAuth, apiUrlBase + "/getList");

            NewsResponseModel result = await requestProvider.GetAsyncByPost<NewsResponseModel>(uri, familyKeyInfo, "", noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result.ResponseData;
        }

        /// <summary>
        /// おしらせ取得（置き換え用）。認証版はサーバー側でおしらせを既読にする。
        /// </summary>
        public virtual async Task<ObservableCollection<ChildNewsModel>> GetNewsItemAsync(NewsDetailRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, apiUrlBase + "/getInfo");

            NewsResponseModel result = await requestProvider.GetAsyncByPost<NewsResponseModel>(uri, request, session);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return new ObservableCollection<ChildNewsModel>(result.ResponseData?.Children ?? new List<ChildNewsModel>());
        }

        /// <summary>
        /// 認証版と同じく置き換え用のおしらせを取得するが、セッションは使わない。
        /// </summary>
        public virtual async Task<ObservableCollection<ChildNewsModel>> GetNewsItemNoAuthAsync(NewsDetailRequestModel request)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, noAuth, apiUrlBase + "/getInfo");

            NewsResponseModel result = await requestProvider.GetAsyncByPost<NewsResponseModel>(uri, request, "", noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return new ObservableCollection<ChildNewsModel>(result.ResponseData?.Children ?? new List<ChildNewsModel>());
        }

        /// <summary>
        /// 子のシリアルに対して、保存済みの既読情報にないおしらせがあれば true を返す。
        /// </summary>
        public virtual bool IsNewSerial(string childSerial, IEnumerable<string> newsSerialList)
        {
            var readNews = GetReadNewsInfo();
            if (!readNews.TryGetValue(childSerial, out var readSerials))
            {
                // 一度も表示していない子は、おしらせが1件でもあれば新着
                return newsSerialList.Any();
            }

            return newsSerialList.Any(serial => !readSerials.Contains(serial));
        }

        /// <summary>
        /// おしらせの既読情報を保存する
        /// </summary>
        /// <param name="targetChildSerial">表示した子のシリアル</param>
        /// <param name="childSerialList">現在の子のシリアル一覧（ない子の既読情報は消す）</param>
        /// <param name="newsModelList">表示したおしらせのシリアル一覧</param>
        public virtual void SaveReadNewsInfo(string targetChildSerial, List<string> childSerialList, List<string> newsModelList)
        {
            var readNews = GetReadNewsInfo()
                .Where(kv => childSerialList.Contains(kv.Key))
                .ToDictionary(kv => kv.Key, kv => kv.Value);
            readNews[targetChildSerial] = newsModelList;
            settingsService.ReadNewsSerialList = JsonHelper.SerializeToJson(readNews);
        }

        /// <summary>
        /// コミュニティートップの通知の取得
        /// </summary>
        public virtual async Task<CommunityNoticeResponseDataModel> GetCommunityNewsAsync(CommunityNoticeRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, apiUrlBaseCommunityNotice + "/getList");

            CommunityNoticeResponseModel result = await requestProvider.GetAsyncByPost<CommunityNoticeResponseModel>(uri, request, session);
            await requestProvider.HandleApiResponse(result.ResponseHeader);

            // 通知がない場合もリストは空で返す
            var data = result.ResponseData ?? new CommunityNoticeResponseDataModel();
            data.CommunityNoticeList ??= new List<CommunityNoticeModel>();
            return data;
        }

        /// <summary>
        /// コミュニティートップのおしらせが新しいものか判定する（保存済みの最大通番より大きい通番があれば新着）
        /// </summary>
        public virtual bool IsNewCommunityNotice(IEnumerable<string> newsSerialList)
        {
            var maxSerial = settingsService.MaxCommunityNoticeSerial;
            return newsSerialList.Any(serial => CompareSerial(serial, maxSerial) > 0);
        }

        /// <summary>
        /// コミュニティートップのおしらせの既読情報を保存する（最大の通番を保存）
        /// </summary>
        public virtual void SaveReadCommunityNewsInfo(IEnumerable<string> newsSerialList)
        {
            var maxSerial = settingsService.MaxCommunityNoticeSerial;
            foreach (var serial in newsSerialList)
            {
                if (CompareSerial(serial, maxSerial) > 0)
                {
                    maxSerial = serial;
                }
            }

            settingsService.MaxCommunityNoticeSerial = maxSerial;
        }

        /// <summary>
        /// 保存済みの子ごとの既読おしらせシリアル一覧
        /// </summary>
        private Dictionary<string, List<string>> GetReadNewsInfo()
        {
            var json = settingsService.ReadNewsSerialList;
            if (string.IsNullOrEmpty(json))
            {
                return new Dictionary<string, List<string>>();
            }

            return JsonHelper.DeserializeFromJson<Dictionary<string, List<string>>>(json) ?? new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// 通番を比較する。数値なら数値で、それ以外は文字列で比較し、未保存（空）は最小とする。
        /// </summary>
        private static int CompareSerial(string serial, string other)
        {
            if (string.IsNullOrEmpty(other))
            {
                return string.IsNullOrEmpty(serial) ? 0 : 1;
            }

            if (long.TryParse(serial, out var left) && long.TryParse(other, out var right))
            {
                return left.CompareTo(right);
            }

            return string.CompareOrdinal(serial, other);
        }
    }
}
