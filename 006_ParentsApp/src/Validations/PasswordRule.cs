using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// パスワード書式チェック(半角英字と数字を含む8~16文字、同一3文字連続不可)
    /// </summary>
    public class PasswordRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            var password = value as string;
            return Regex.IsMatch(password, @"^(?=.*[a-zA-Z])(?=.*[0-9])[a-zA-Z0-9]{8,16}$")
                && !Regex.IsMatch(password, @"(.)\1\1");
        }
    }
}
