using System.Text.RegularExpressions;

namespace ParentsApp.Validations
{
    /// <summary>
    /// 携帯電話番号チェック(070/080/090で始まる半角数字11桁)
    /// </summary>
    public class PhoneNumberRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            return Regex.IsMatch(value as string, @"^0[789]0[0-9]{8}$");
        }
    }
}
