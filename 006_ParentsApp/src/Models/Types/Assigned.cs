namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 指定有無の区分
    /// </summary>
    public class Assigned
    {
        /// <summary>
        /// 指定アリ
        /// </summary>
        public static readonly Assigned Yes = new Assigned("1");

        private Assigned(string value)
        {
            Value = value;
        }

        /// <summary>
        /// 区分値
        /// </summary>
        public string Value { get; }
    }
}
