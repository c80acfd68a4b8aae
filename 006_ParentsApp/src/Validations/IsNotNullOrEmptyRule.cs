namespace ParentsApp.Validations
{
    /// <summary>
    /// 必須入力チェック
    /// </summary>
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            return !string.IsNullOrEmpty(value as string);
        }
    }
}
