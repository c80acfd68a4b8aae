/*
 * Grapheme cluster break property values; Other is -1, and the rest count up from Prepend = 0.
 */
using GraphemeSplitter;

namespace GraphemeSplitter {
	public enum GraphemeBreakProperty {
		Other = -1, // No property value
		Prepend,
		CR,
		LF,
		Control,
		Extend,
		Regional_Indicator,
		SpacingMark,
		L,
		V,
		T,
		LV,
		LVT,
		E_Base,
		E_Modifier,
		ZWJ,
		Glue_After_Zwj,
		E_Base_GAZ
	}
}
