namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 会員存在区分（memberExistenceKubun）。0：新規会員、1：再入会。
    /// 名前で参照される値はないため列挙子は持たない。
    /// </summary>
    public enum GenioMemberType
    {
    }
}
