using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 会員パスワード書式チェック(半角英数字16文字まで)
    /// </summary>
    public class PasswordZemiMemberRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            return Regex.IsMatch(value as string, @"^[a-zA-Z0-9]{1,16}$");
        }
    }
}
