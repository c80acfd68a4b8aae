/*
 * Registers and runs validation rules for a form with a category field and a free-text contents
 * field. AddValidations must run before Validate. The contents rules are kept in a fixed order so
 * that RemoveEmojiRule can drop the special-character rule by position, and AddEmojiRule appends
 * it again. Validate runs both fields and combines the results.
 */
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Validations;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// ParentsApp.ViewModels.OpinionsAndRequestsViewModel
    /// </summary>
    public class OpinionsAndRequestsViewModelHelper
    {
        /// <summary>
        /// Maximum length passed to CommentLengthRule for contents.
        /// </summary>
        private readonly int maxContentsLength = 1000;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OpinionsAndRequestsViewModelHelper()
        {
        }

        /// <summary>
        /// バリデーション設定を実施
        /// </summary>
        public void AddValidations(ValidatableObject<string> category, ValidatableObject<string> contents)
        {
            // バリデーションルールの設定
            contents.Validations.Add(new CommentLengthRule<string>
            {
                MaxLength = maxContentsLength,
                ValidationMessage = Const.CONTENTS_DIGITS_ERROR_MESSEAGE,
            });

            // 未選択時のエラーメッセージ表示
            category.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.CATEGORY_NOT_SELECTED_ERROR_MESSEAGE,
            });

            // 未入力時のエラーメッセージ表示
            contents.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.CONTENTS_NOT_ENTERED_ERROR_MESSEAGE,
            });

            // 特殊文字NGバリデーションルールの設定（エモジ入力を利用できる機種のエラー）
            AddEmojiRule(contents);
        }
        /// <summary>
        /// エモジ入力の特殊文字の計数が合っていないため
        /// </summary>
        public void RemoveEmojiRule(ValidatableObject<string> contents)
        {
            // Index 2 is the special-character rule only while contents holds the length, required
            // and special-character rules in that order. Call this once after AddValidations or
            // AddEmojiRule; a list with fewer than three rules makes RemoveAt throw.
            contents.Validations.RemoveAt(2);
        }
        public void AddEmojiRule(ValidatableObject<string> contents)
        {
            contents.Validations.Add(new JWordWithSpecialCharsRule<string>
            {
                ValidationMessage = Const.REPORT_FORMAT_ERROR ,
            });
        }
        /// <summary>
        /// バリデーションを実行し、最終的なバリデーション結果を返却する
        /// </summary>
        public bool Validate(ValidatableObject<string> category, ValidatableObject<string> contents)
        {
            // Both fields are validated before the results are combined, so each field shows its
            // own errors even if the other fails.
            bool isValidCategory = category.Validate();
            bool isValidComments = contents.Validate();

            return isValidCategory && isValidComments;
        }
    }
}
