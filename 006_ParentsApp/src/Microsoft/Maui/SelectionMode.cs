namespace Microsoft.Maui;

/// <summary>
/// Shares its name with Microsoft.Maui.Controls.SelectionMode. Files that import both namespaces
/// must qualify it.
/// </summary>
public enum SelectionMode
{
	None,      // No selection is possible
	Single,    // Single items-only selection 
	Multiple   // Multiple items-only selection
}
