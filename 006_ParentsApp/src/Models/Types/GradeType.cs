namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 学年コード（targetGradeCode）。値は SchoolYearType の区分値と同じ数値で、
    /// 名前で参照される値はないため列挙子は持たない。
    /// </summary>
    public enum GradeType
    {
    }
}
