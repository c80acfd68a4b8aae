/*
 * Passes when every character lies in the Unicode Hiragana block, through the .NET named block
 * IsHiragana. The * quantifier lets an empty string pass, while null fails.
 */
using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// ひらがなの文字列チェック
    /// </summary>
    public class HiraganaRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            string checkString = value as string;
            Regex r = new Regex(@"^[\p{IsHiragana}]*$");

            return r.Match(checkString).Success;
        }
    }
}
