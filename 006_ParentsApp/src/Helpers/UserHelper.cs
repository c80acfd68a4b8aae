/*
 * Checks style codes against groups of StyleType values, maps a school year name to a request
 * parameter, and builds a contact string that hides a customer number among random digits from
 * GenerateRnd.
 */
using System.Security.Cryptography;
using System.Text;

using ParentsApp.Models.Types;

namespace ParentsApp.Helpers
{
    public static class UserHelper
    {
        /// <summary>
        /// True only for the three SChallenge style values; null or empty input is false.
        /// </summary>
        public static bool IsShoZemiStyle(string styleCode)
        {
            if (string.IsNullOrEmpty(styleCode))
            {
                return false;
            }

            if (styleCode == StyleType.SChallenge.Value 
                || styleCode == StyleType.SChallengeTouch.Value
                || styleCode == StyleType.SChallengeBoth.Value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the CHybrid or COriginal values; null or empty input is false.
        /// </summary>
        public static bool IsChuZemiStyle(string styleCode)
        {
            if (string.IsNullOrEmpty(styleCode))
            {
                return false;
            }

            if ( styleCode == StyleType.CHybrid.Value || styleCode == StyleType.COriginal.Value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks up the type by name and returns S1's value when the result is NotSelect.
        /// </summary>
        public static string GetSchoolTypeParameter(string currentSchoolYear)
        {
            if (string.IsNullOrEmpty(currentSchoolYear)) return string.Empty;
            string schoolType = SchoolYearType.FindByName(currentSchoolYear).Value;
            if (string.Equals(schoolType, SchoolYearType.NotSelect.Value))
            {
                return SchoolYearType.S1.Value;
            }

            return schoolType;
        }

        /// <summary>
        /// Create the string for requesting natread-server
        ///
        /// "eight-digit random number x 2" + "upper 2 digits" +
        /// "3rd to 4th digit 2 digits ascending" +
        /// "5th to 6th digit ascending 2 digits" +
        /// "7th to 8th digit ascending 2 digits" +
        /// "last 2 digits"
        /// </summary>
        /// <returns></returns>
        public static string CreateEncryptedCustomerNumberForContact(string customerNo)
        {
            // customerNo needs at least six characters or Substring throws. Example: "12345678"
            // yields 8 random digits, "12", 2 random, "34", 2 random, "56", 2 random, "78", which
            // is 22 characters in all; longer numbers lengthen the last part.
            string rndNo1 = GenerateRnd(10000000, 99999999).ToString();
            string rndNo2 = GenerateRnd(10, 99).ToString();
            string rndNo3 = GenerateRnd(10, 99).ToString();
            string rndNo4 = GenerateRnd(10, 99).ToString();

            string customerNo1 = customerNo.Substring(0, 2);
            string customerNo2 = customerNo.Substring(2, 2);
            string customerNo3 = customerNo.Substring(4, 2);
            string customerNo4 = customerNo.Substring(6);

            StringBuilder prize = new StringBuilder();
            prize.Append(rndNo1).Append(customerNo1).Append(rndNo2)
                .Append(customerNo2).Append(rndNo3).Append(customerNo3)
                .Append(rndNo4).Append(customerNo4);
            return prize.ToString();
        }

        /// <summary>
        /// Returns a value from fromInt up to but excluding toInt. The crypto generator only seeds
        /// System.Random, and ToInt32 reads the first four of the eight bytes.
        /// </summary>
        public static int GenerateRnd(int fromInt, int toInt)
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] rand = new byte[8];
                rng.GetBytes(rand);

                return new System.Random(System.BitConverter.ToInt32(rand, 0)).Next(fromInt, toInt);
            }
        }
    }
}
