using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 郵便番号チェック(半角数字のみ)
    /// </summary>
    public class ZipEntryRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            return Regex.IsMatch(value as string, @"^[0-9]+$");
        }
    }
}
