/*
 * Passes a string only when every character is below code 128, i.e. 7-bit ASCII; null fails and an
 * empty string passes.
 */
using System.Linq;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 半角ASCII文字列チェッククラス
    /// </summary>
    public class AsciiRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            return (value as string).All(ch => ch < 128);
        }
    }
}
