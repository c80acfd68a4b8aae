using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 日本語文字列の入力チェックを行う
    /// JWordRuleに加えて記号と改行を許可するが、絵文字などは使用できない
    /// </summary>
    public class JWordWithSpecialCharsRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            var checkString = value as string;
            var r = new Regex(@"^[\p{IsCJKUnifiedIdeographs}\p{IsCJKCompatibilityIdeographs}\p{IsKatakana}\p{IsHiragana}\p{IsBasicLatin}\p{IsHalfwidthandFullwidthForms}\p{IsLatin-1Supplement}\p{IsGeneralPunctuation}\p{IsCJKSymbolsandPunctuation}\p{IsArrows}\p{IsMathematicalOperators}\p{IsGeometricShapes}\p{IsEnclosedAlphanumerics}\u3005-\u3007\u3000\r\n]*$");

            return r.Match(checkString).Success;
        }
    }
}
