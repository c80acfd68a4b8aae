namespace ParentsApp.Models
{
    /// <summary>
    /// Selects whether a class request works on classes or on sections.
    /// </summary>
    public enum ClassSectionType
    {
        Class,
        Section
    }
}
