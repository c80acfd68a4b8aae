namespace ParentsApp.Models
{
    /// <summary>
    /// The kind of a violation definition. No caller names a value.
    /// </summary>
    public enum MukhalafatType
    {
    }
}
