/*
 * Passes when every character is a Unicode decimal digit per char.IsDigit, so full-width digits
 * pass too; null fails and an empty string passes.
 */
using System.Linq;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 数値の文字列チェッククラス
    /// </summary>
    public class DigitRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            return (value as string).All(char.IsDigit);
        }
    }
}
