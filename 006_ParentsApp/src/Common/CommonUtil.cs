using System.Text;
using System.Text.RegularExpressions;
using ParentsApp.Models.Banner;
using ParentsApp.Models.CampaignEvent;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Types;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Common
{
    /// <summary>
    /// 共通ユーティリティクラス
    /// </summary>
    public static class CommonUtil
    {
        #region 文字列
        /// <summary>
        /// 値があるかどうか
        /// </summary>
        public static bool HasValue(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// 小数を切り捨てて整数にする
        /// </summary>
        public static int ToInt(double value)
        {
            return (int)value;
        }

        /// <summary>
        /// 最大文字数を超えた分を切り捨てる。絵文字は1文字と数える
        /// </summary>
        public static string StringTruncate(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            var words = CommentUtil.GetWordListWithGraphemeCluster(value);
            return words.Count <= maxLength ? value : string.Concat(words.Take(maxLength));
        }

        /// <summary>
        /// 半角の数字と英大文字だけかどうか
        /// </summary>
        public static bool AllHalfNumCheck(string value)
        {
            return Regex.IsMatch(value ?? string.Empty, "^[0-9A-Z]*$");
        }

        /// <summary>
        /// 英小文字を英大文字に置き換える
        /// </summary>
        public static string ReplaceLowercaseLetters(string value)
        {
            return value == null ? null : Regex.Replace(value, "[a-z]", m => m.Value.ToUpperInvariant());
        }

        /// <summary>
        /// 半角の英数字・記号・空白を全角に置き換える
        /// </summary>
        public static string ReplaceHalfToFullWidth(string value)
        {
            if (value == null)
            {
                return null;
            }
            var builder = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                if (c == ' ')
                {
                    builder.Append('\u3000');
                }
                else if (c >= '!' && c <= '~')
                {
                    builder.Append((char)(c + 0xFEE0));
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }
        #endregion

        #region ダイアログ
        /// <summary>
        /// 子どもの会員ログインに失敗したときのダイアログを表示する
        /// </summary>
        /// <param name="resultCode">認証結果コード</param>
        /// <param name="isDisplayTitle">タイトルを表示するかどうか</param>
        public static async Task DisplayDialogLoginChildError(string resultCode, bool isDisplayTitle = true)
        {
            var appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
            var message = resultCode == AuthCodeType.AUTH0002.Value ? Const.LIMIT_ERROR_MESSAGE : Const.LOGIN_NG_MESSAGE;
            await appEssentialService.DisplayAlert(isDisplayTitle ? Const.LOGIN_NG_TITLE : string.Empty, message, Const.POPUP_OK);
        }
        #endregion

        #region 会員連携の確認
        public static Task IconConfirmMemberAsync(string url, string iconNo)
        {
            return ConfirmMemberAsync(iconNo, null);
        }

        public static Task IconConfirmAccountAndMemberAsync(string url, string iconNo)
        {
            return ConfirmAccountAndMemberAsync(iconNo, null);
        }

        public static Task BannerConfirmMemberAsync(BannerModel model, Action action)
        {
            return ConfirmMemberAsync(model.BannerID, action);
        }

        public static Task BannerConfirmAccountAndMemberAsync(BannerModel model, Action action)
        {
            return ConfirmAccountAndMemberAsync(model.BannerID, action);
        }

        public static Task CampaignConfirmMemberAsync(ChildCampaignModel item, Action action)
        {
            return ConfirmMemberAsync(item.Serial, action);
        }

        public static Task CampaignConfirmAccountAndMemberAsync(ChildCampaignModel item, Action action)
        {
            return ConfirmAccountAndMemberAsync(item.Serial, action);
        }

        public static Task EducationConfirmMemberAsync(EducationInfoModel item, Action action, string categoryName = null)
        {
            return ConfirmMemberAsync(item.ContentSerial, action);
        }

        public static Task EducationConfirmAccountAndMemberAsync(EducationInfoModel item, Action action, string categoryName = null)
        {
            return ConfirmAccountAndMemberAsync(item.ContentSerial, action);
        }

        public static Task PickupConfirmMemberAsync(EducationInfoModel item, Action action, string categoryName = null)
        {
            return ConfirmMemberAsync(item.ContentSerial, action);
        }

        public static Task PickupConfirmAccountAndMemberAsync(EducationInfoModel item, Action action, string categoryName = null)
        {
            return ConfirmAccountAndMemberAsync(item.ContentSerial, action);
        }

        /// <summary>
        /// 会員限定のコンテンツ: 会員情報の連携を勧め、はいなら会員情報連携画面を開く。連携後に action を実行する
        /// </summary>
        private static async Task ConfirmMemberAsync(string homeIconNo, Action action)
        {
            var isOk = await ViewModelLocator.Resolve<IAppEssentialService>().DisplayAlert(
                Const.MEMBER_ONLY_POPUP_TITLE,
                Const.MEMBER_ONLY_POPUP_COMMENT,
                Const.POPUP_SETTINGS,
                Const.DONT_DO_IT_NOW,
                false);
            if (isOk)
            {
                var model = new ConfirmMemberModel { HomeIconNo = homeIconNo, action = action, child = await GetDisplayChildAsync() };
                await ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<MemberChildLoginViewModel>(model);
            }
        }

        /// <summary>
        /// ゲスト: アカウント登録と会員情報の連携を勧め、はいならアカウント登録画面を開く
        /// </summary>
        private static async Task ConfirmAccountAndMemberAsync(string homeIconNo, Action action)
        {
            var isOk = await ViewModelLocator.Resolve<IAppEssentialService>().DisplayAlert(
                Const.MEMBER_ONLY_POPUP_TITLE,
                Const.ACCOUNT_AND_MEMBER_POPUP_COMMENT,
                Const.POPUP_SETTINGS,
                Const.DONT_DO_IT_NOW,
                false);
            if (isOk)
            {
                var model = new ConfirmMemberModel { HomeIconNo = homeIconNo, action = action, child = await GetDisplayChildAsync() };
                await ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<FirstVerificationViewModel>(model);
            }
        }

        /// <summary>
        /// 表示中の子ども
        /// </summary>
        private static async Task<ChildKeyInfoModel> GetDisplayChildAsync()
        {
            var index = ViewModelLocator.Resolve<ISettingsService>().DisplayChildren;
            var children = ViewModelLocator.Resolve<IAppCacheService>().IsNoAuth
                ? AccountUtil.GetNoAuthChildren()
                : (await AccountUtil.PopFamilyKeyInfoAsync())?.Children;
            return children?.ElementAtOrDefault(index);
        }
        #endregion
    }
}
