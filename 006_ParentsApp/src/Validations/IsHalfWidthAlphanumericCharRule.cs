/*
 * Passes when the string holds only ASCII letters and digits, so spaces and symbols fail. The *
 * quantifier lets an empty string pass, while null fails.
 */
using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 半角英数字チェック
    /// </summary>
    public class IsHalfWidthAlphanumericCharRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            var checkString = value as string;
            var r = new Regex(@"^[a-zA-Z0-9]*$");

            return r.Match(checkString).Success;
        }
    }
}
