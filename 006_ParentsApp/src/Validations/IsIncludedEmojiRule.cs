/*
 * Fails a string that contains any UTF-16 surrogate code unit, which means any character outside
 * the Basic Multilingual Plane, and passes it otherwise; null fails.
 */
namespace ParentsApp.Validations
{
    /// <summary>
    /// 絵文字含有チェック
    /// </summary>
    public class IsIncludedEmojiRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            string checkString = value as string;
            bool isIncludedEmoji = false;

            // One surrogate is enough, so the scan stops at the first one; e.g. "a😀" is rejected
            // at its second char.
            foreach (char c in checkString)
            {
                if (char.IsHighSurrogate(c) || char.IsLowSurrogate(c)) 
                {
                    isIncludedEmoji = true;
                    break;
                }
            }

            return !isIncludedEmoji;
        }
    }
}
