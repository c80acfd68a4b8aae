namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 区分値クラス（Value に区分値、Name に表示名を持つ）の共通定義。
    /// JSON では区分値の文字列として読み書きする（CodeTypeJsonConverter）。
    /// </summary>
    public interface ICodeType<TSelf> where TSelf : class, ICodeType<TSelf>
    {
        /// <summary>
        /// 区分値
        /// </summary>
        string Value { get; }

        /// <summary>
        /// 区分値から取得する。該当がなければ null
        /// </summary>
        static abstract TSelf Find(string value);
    }
}
