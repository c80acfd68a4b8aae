// Stand-in for the GraphemeSplitter package (not served here; its GraphemeBreakProperty enum is
// vendored in the app). Splits a string into grapheme clusters with .NET's own StringInfo, which
// follows the Unicode text segmentation rules.
using System.Globalization;

namespace GraphemeSplitter
{
    public static class StringSplitter
    {
        public struct GraphemeEnumerator
        {
            private readonly string text;
            private int index;
            private int length;

            public GraphemeEnumerator(string text)
            {
                this.text = text ?? string.Empty;
                index = 0;
                length = 0;
            }

            public StringSegment Current => new StringSegment(text, index, length);

            public bool MoveNext()
            {
                index += length;
                if (index >= text.Length)
                {
                    length = 0;
                    return false;
                }
                length = StringInfo.GetNextTextElementLength(text, index);
                return true;
            }
        }
    }

    public readonly struct StringSegment
    {
        private readonly string text;
        private readonly int offset;
        private readonly int length;

        public StringSegment(string text, int offset, int length)
        {
            this.text = text;
            this.offset = offset;
            this.length = length;
        }

        public override string ToString() => text.Substring(offset, length);
    }
}
