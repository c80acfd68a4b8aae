/*
 * Masks personal details for display: it keeps the year of a birthday, the address up to its first
 * full-width dot, and the last four digits of a phone number, and it scatters mask characters
 * through the local part of an email. Null, empty or too-short input is returned unchanged.
 */
using System;

namespace ParentsApp.Common
{
    /// <summary>
    /// 個人情報の入力マスク
    /// </summary>
    public class MaskUtil
    {
        /// <summary>
        /// 生年月日のマスクを行う
        /// </summary>
        /// <param name="birthday">生年月日 YYYY-MM-dd</param>
        /// <returns>マスク後のString</returns>
        public static string MaskBirthday(string birthday)
        {
            if (string.IsNullOrEmpty(birthday))
            {
                return birthday;
            }

            if (birthday.Length < 4)
            {
                return birthday;
            }

            // For a YYYY-MM-dd value only the four-digit year survives, followed by the birthday
            // mask.
            return birthday.Substring(0, 4) + Const.MASK_STR_BIRTH_DATE;
        }

        /// <summary>
        /// 住所のマスクを行う
        /// </summary>
        /// <param name="address">住所 </param>
        /// <returns>マスク後のString</returns>
        public static string MaskAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return address;
            }

            // IndexOf gives -1 when the dot is absent, making the length 0, so the address is
            // returned unmasked; otherwise the dot itself is kept.
            int sytoLength = address.IndexOf(Const.ZENKAKU_DOT) + 1;

            if (sytoLength <= 0)
            {
                return address;
            }

            return address.Substring(0, sytoLength) + Const.MASK_STR_ADDRESS;
        }

        /// <summary>
        /// 電話番号のマスクを行う
        /// </summary>
        /// <param name="phoneNumber">電話番号</param>
        /// <returns>マスク後のString</returns>
        public static string MaskPhoneNumber(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber))
            {
                return phoneNumber;
            }

            if (phoneNumber.Length < 4)
            {
                return phoneNumber;
            }

            // An 11-digit number, for example, keeps only its last four digits after the phone
            // mask.
            string lastPhore = phoneNumber.Substring(phoneNumber.Length - 4, 4);

            return Const.MASK_STR_PHONE + lastPhore;
        }

        /// <summary>
        /// メールアドレスのマスクを行う
        /// メールアドレスが取得できる = ログイン中
        /// マスクしないと錯覚してしまうので強めにマスクをかける
        /// </summary>
        /// <param name="email"></param>
        /// <returns>マスク後のString</returns>
        public static string MaskEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return email;
            }

            char[] array = email.ToCharArray();
            // Only characters before the first @ change, at indexes 0, 3, 7, 11 and so on, so
            // abcdefgh@ masks a, d and h. With no @, IndexOf is -1 and the address comes back
            // untouched.
            for (int i = 0; i < email.IndexOf(Const.AT_MARK); ++i)
            {
                if (i == 0 || (i + 1) % 4 == 0)
                {
                    array[i] = Const.MASK_CHAR_MAIL;
                }
            }

            return new string(array);
        }
    }
}
