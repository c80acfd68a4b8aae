/*
 * Passes only when the value differs from TargetString.Value under ordinal, case-sensitive
 * comparison.
 */
using System;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 文字列比較チェック
    /// </summary>
    public class IsStringNotEqualRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }
        public ValidatableObject<string> TargetString { get; set; }

        public bool Check(T value)
        {
            // A null or empty target makes every value fail, so this check cannot pass until the
            // target holds text. TargetString must be non-null.
            if (string.IsNullOrEmpty(TargetString.Value))
            {
                return false;
            }

            if (value is null)
            {
                return false;
            }

            try
            {
                if (!(value as string).Equals(TargetString.Value))
                {
                    return true;
                }

            }
            catch (FormatException)
            {
                return false;
            }

            return false;
        }
    }
}
