/*
 * Passes when a string's Length equals the count given to the constructor.
 */
namespace ParentsApp.Validations
{
    /// <summary>
    /// 文字列長比較チェック
    /// </summary>
    public class IsStringLengthEqualRule<T> : IValidationRule<T>
    {
        private int _length;

        public string ValidationMessage { get; set; }

        public IsStringLengthEqualRule(int length)
        {
            _length = length;
        }

        /// <summary>
        /// 文字列長の比較
        /// </summary>
        public bool Check(T value)
        {
            // A non-string value becomes null through as and fails. Length counts UTF-16 code
            // units, so with length 2 a single emoji outside the BMP passes.
            var val = value as string;
            if (val == null)
            {
                return false;
            }

            return val.Length == _length;
        }
    }
}
