/*
 * Passes a non-empty string in which no character is printable ASCII (space through tilde), in the
 * half-width katakana range ｡ to ﾟ, or a tab. Null fails, and the + quantifier makes an empty
 * string fail.
 */
using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 全角文字列チェック
    /// </summary>
    public class FullWidthCharRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            string checkString = value as string;
            Regex r = new Regex("^[^ -~｡-ﾟ\t]+$");

            return r.Match(checkString).Success;
        }
    }
}
