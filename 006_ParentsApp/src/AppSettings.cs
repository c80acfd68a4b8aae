namespace ParentsApp;

/// <summary>
/// アプリ共通の設定値
/// </summary>
public static class AppSettings
{
    /// <summary>
    /// お子さまが選ばれていないときのシリアル番号（"0" はシリアルなしとして扱われる）
    /// </summary>
    public const string ChildSerialValueForNone = "0";
}
