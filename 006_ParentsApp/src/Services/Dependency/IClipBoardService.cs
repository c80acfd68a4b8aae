namespace ParentsApp.Services.Dependency;

/// <summary>
/// title labels the copied entry, and target is the text placed on the clipboard.
/// </summary>
public interface IClipBoardService
{
    /// <summary>
    /// テキストコピー機能
    /// </summary>
    ///<param name="title">コピー対象のタイトル</param>
    ///<param name="target">コピー対象のテキスト</param>
    ///<returns>なし</returns>
    void Copy(string title, string target);
}
