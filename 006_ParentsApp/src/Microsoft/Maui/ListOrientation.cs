/*
 * Axis along which a list lays out its items: vertical or horizontal.
 */
namespace Microsoft.Maui;

public enum ListOrientation
{
	Vertical,
	Horizontal
}
