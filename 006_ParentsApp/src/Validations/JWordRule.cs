/*
 * Passes when every character belongs to the CJK ideograph, Katakana, Hiragana, Basic Latin or
 * Halfwidth and Fullwidth Forms blocks, or is U+3005–U+3007 or U+3000. Null fails and an empty
 * string passes.
 */
using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 日本語文字列の入力チェックを行う
    /// 半角記号は許可するが、絵文字などは使用できない
    /// </summary>
    public class JWordRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            var checkString = value as string;
            // None of the listed blocks covers surrogates, so any character outside the BMP fails.
            var r = new Regex(@"^[\p{IsCJKUnifiedIdeographs}\p{IsCJKCompatibilityIdeographs}\p{IsKatakana}\p{IsHiragana}\p{IsBasicLatin}\p{IsHalfwidthandFullwidthForms}\u3005-\u3007\u3000]*$");

            return r.Match(checkString).Success;
        }
    }
}
