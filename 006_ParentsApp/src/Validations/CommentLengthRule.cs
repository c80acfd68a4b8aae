/*
 * Checks that a string's length, as counted by CommentUtil.GetWordCountWithGraphemeCluster, does
 * not exceed MaxLength. Null fails, and a result of -1 from that helper also fails.
 */
using ParentsApp.Common;

namespace ParentsApp.Validations
{
    /// <summary>
    /// バリデーションチェックの実装
    /// 最大文字数チェック
    /// 絵文字を1文字とみなす
    /// </summary>
    public class CommentLengthRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Inclusive upper bound: with 12, a count of 12 passes and 13 fails. If it is left unset
        /// it is 0, so only a count of 0 passes.
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// 文字列の入力チェック
        /// </summary>
        /// <param name="value">入力値</param>
        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            var length = CommentUtil.GetWordCountWithGraphemeCluster(value as string);
            if (length == -1)
            {
                return false;
            }
            else
            {
                return length <= MaxLength;
            }
        }
    }
}
