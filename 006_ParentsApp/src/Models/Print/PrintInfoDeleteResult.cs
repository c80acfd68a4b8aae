namespace ParentsApp.Models.Print
{
    /// <summary>
    /// プリント削除の結果。失敗時は ErrorCode にプリント削除エラーコードが入る。
    /// </summary>
    public class PrintInfoDeleteResult
    {
        /// <summary>成功フラグ</summary>
        public bool IsOk { get; set; }

        /// <summary>エラーコード</summary>
        public string ErrorCode { get; set; }
    }
}
