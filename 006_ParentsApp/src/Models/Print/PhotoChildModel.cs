namespace ParentsApp.Models.Print
{
    /// <summary>
    /// プリントに紐づくお子さま。表示名は家族キー情報から引く。
    /// </summary>
    public class PhotoChildModel
    {
        /// <summary>子供シリアル</summary>
        public string ChildSerial { get; set; }
    }
}
