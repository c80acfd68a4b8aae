/*
 * Accepts a string as an email address when the System.Net.Mail.MailAddress constructor can parse
 * it, and treats a FormatException from that constructor as rejection; null fails.
 */
using System;
using System.Net.Mail;

namespace ParentsApp.Validations
{
    /// <summary>
    /// メールアドレス形式文字列チェッククラス
    /// </summary>
    public class EmailRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            try
            {
                string v = value as string;

                // An empty string skips parsing and is accepted.
                if (!string.IsNullOrEmpty(v))
                    new MailAddress(v);
            }
            catch (FormatException)
            {
                return false;
            }

            return true;
        }
    }
}
