namespace GraphemeBreakPropertyCodeGenerator;

/// <summary>
/// Unicode Version
/// </summary>
internal enum UnicodeVersion
{
    /// <summary>
    /// Selects which Unicode version's data the generator targets.
    /// </summary>
    V9,
    V10
}
