/*
 * Passes only when the value equals TargetString.Value exactly, using ordinal, case-sensitive
 * string comparison.
 */
using System;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 文字列比較チェック
    /// </summary>
    public class IsStringEqualRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }
        public ValidatableObject<string> TargetString { get; set; }

        public bool Check(T value)
        {
            // A null or empty target makes every value fail, even an empty value. TargetString
            // itself must be assigned before Check runs.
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
                if ((value as string).Equals(TargetString.Value))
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
