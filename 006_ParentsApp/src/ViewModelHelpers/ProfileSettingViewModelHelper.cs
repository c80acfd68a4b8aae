/*
 * Attaches and runs the validation rules for the profile display name, and sends a Tealium event
 * when a profile is registered. AddValidations appends three rules: not empty, characters allowed
 * by JWordRule, and at most 12 characters as counted by CommentLengthRule. Calling it again
 * appends the rules a second time. Validate only runs whatever rules were attached beforehand.
 */
using ParentsApp.Common;
using ParentsApp.Validations;
using System.Collections.Generic;
using System;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    ///  プロフィール作成・編集画面のヘルパークラス
    /// </summary>
    public class ProfileSettingViewModelHelper
    {
        /// <summary>
        /// The length is counted with emoji as one character each by
        /// CommentLengthRule.
        /// </summary>
        private readonly int maxProfileNameLength = 12;

        public ProfileSettingViewModelHelper()
        {
        }

        /// <summary>
        /// 表示名の入力に対するバリデーションルールを追加する
        /// </summary>
        public void AddValidations(ValidatableObject<string> currentProfileName)
        {
            currentProfileName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.PROFILE_DISPLAY_NAME_ENPTY_MESSEAGE
            });

            currentProfileName.Validations.Add(new JWordRule<string>
            {
                ValidationMessage = Const.PROFILE_DISPLAY_NAME_ERROR_MESSEAGE
            });

            currentProfileName.Validations.Add(new CommentLengthRule<string>
            {
                MaxLength = maxProfileNameLength,
                ValidationMessage = Const.PROFILE_DISPLAY_NAME_DIGITS_MESSEAGE
            });
        }

        /// <summary>
        /// 表示名のバリデーションを実行する
        /// </summary>
        public bool Validate(ValidatableObject<string> currentProfileName)
        {
            return currentProfileName.Validate();
        }

        /// <summary>
        /// プロフィール登録ボタン押下イベント送信
        /// </summary>
        public void MeasureEvent(string parentSerial)
        {
            // The parent serial is sent under the key "UID". The dictionary is built before the
            // try, so only the TrackEvent call falls inside the swallowed region.
            var extraDectinationDictionary = new Dictionary<string, object>{ { "UID", parentSerial } };
            try
            {
                TealiumSettings.TrackEvent("event_comment_profile", extraDectinationDictionary);
            }
            catch (Exception)
            {
                // Tealium計測は計測失敗してもユーザー動作に影響しないため、クリティカルではないので握りつぶす
            }
        }
    }
}
