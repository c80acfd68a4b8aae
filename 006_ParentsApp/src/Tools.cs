/*
 * Shared static helpers for the parents app. They turn lists into DataTables, encode ids in base
 * 36, handle weekday and Hijri/Gregorian dates, normalise phone numbers and e-mail addresses,
 * encrypt strings and count message parts. Many helpers catch exceptions and return a fallback
 * such as "", false, 0 or the unchanged input, so callers must check the result rather than catch.
 * Some methods share session state in clsGeneral and Settings: GetVersion fills
 * clsGeneral.version, SaveLogin sets currentUser and loginInfo, and Logout clears them. The
 * one-argument ConvertMobile only works after SaveLogin has set currentUser.
 */
using Newtonsoft.Json;
using PhoneNumbers;
using ParentsApp.Models;
using POSApp.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using ParentsApp.Custom;
using ImageSource = Xamarin.Forms.ImageSource;
namespace ParentsApp
{
    /// <summary>
    /// Declared static so that ToDataTable and ToDataTableWithCount can be called as extension
    /// methods on any IList&lt;T&gt;.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Digit alphabet for base-36 Encode and Decode. A character's index is its digit value, so
        /// '0'..'9' are 0..9 and 'a'..'z' are 10..35. Decode lowercases its input so that uppercase
        /// codes also match.
        /// </summary>
        private const string CharList = "0123456789abcdefghijklmnopqrstuvwxyz";
        /// <summary>
        /// Builds one column per public property of T, in TypeDescriptor order, after a leading
        /// "Count" column that holds a 1-based row number. The third item gets Count 3. An empty
        /// list yields a table with columns but no rows.
        /// </summary>
        public static DataTable ToDataTableWithCount<T>(this IList<T> data)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            table.Columns.Add("Count", typeof(int));
            int TotalRows = 1;
            foreach (PropertyDescriptor prop in props)
            {
                // A DataColumn cannot be typed as Nullable<T>, so nullable properties use their
                // underlying type; for example, int? becomes an int column.
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            foreach (T item in data)
            {
                DataRow row = table.NewRow();
                row["Count"] = TotalRows;
                foreach (PropertyDescriptor prop in props)
                {


                    // Null property values are stored as DBNull.Value, which is the DataRow marker
                    // for a missing value.
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;


                }
                TotalRows++;
                table.Rows.Add(row);
            }
            return table;
        }
        public static bool IsDigit(string no)
        {
            // In .NET, \d matches any Unicode decimal digit, so Arabic-Indic digits also pass. An
            // empty string fails because + needs at least one digit. Null input throws inside
            // Regex and returns false.
            try { return Regex.IsMatch(no, @"^\d+$"); }
            catch (Exception ex) { return false; }
        }

        /// <summary>
        /// Replaces each of the ten Arabic-Indic digits with the ASCII digit of the same value and
        /// leaves every other character as it is. Null input throws here because nothing catches
        /// it.
        /// </summary>
        public static string ConvertNumbers(string input)
        {
            if (input.Contains("٠")) input = input.Replace("٠", "0");
            if (input.Contains("١")) input = input.Replace("١", "1");
            if (input.Contains("٢")) input = input.Replace("٢", "2");
            if (input.Contains("٣")) input = input.Replace("٣", "3");
            if (input.Contains("٤")) input = input.Replace("٤", "4");
            if (input.Contains("٥")) input = input.Replace("٥", "5");
            if (input.Contains("٦")) input = input.Replace("٦", "6");
            if (input.Contains("٧")) input = input.Replace("٧", "7");
            if (input.Contains("٨")) input = input.Replace("٨", "8");
            if (input.Contains("٩")) input = input.Replace("٩", "9");
            return input;
        }
        /// <summary>
        /// Produces lowercase base 36. The least significant digit is pushed first, so the stack's
        /// ToArray yields the most significant digit first. Any input below 1, including 0, gives
        /// "".
        /// </summary>
        public static string Encode(decimal input)
        {
            var charList = CharList.ToCharArray();
            var stack = new Stack<char>();
            while (input >= decimal.One)
            {
                // Decimal division keeps the fraction, but the cast truncates. For 100: 100 % 36 =
                // 28 gives 's'; then 2.777… % 36 truncates to 2, giving '2'; then 0.077… stops the
                // loop. The result is "2s".
                stack.Push(charList[(long)(input % 36)]);
                input /= 36;
            }
            return new string(stack.ToArray());
        }


        /// <summary>
        /// Inverse of Encode. It walks from the last character and adds index × 36^pos, so "2S"
        /// becomes 28×1 + 2×36 = 100. A character outside CharList has IndexOf -1 and subtracts its
        /// place value instead of throwing.
        /// </summary>
        public static long Decode(string input)
        {
            var reversed = input.ToLower().Reverse();
            long result = 0;
            int pos = 0;
            foreach (char c in reversed)
            {
                result += CharList.IndexOf(c) * (long)Math.Pow(36, pos);
                pos++;
            }
            return result;
        }

        /// <summary>
        /// Maps "0".."6" to Arabic weekday names, starting with Saturday. This uses the same
        /// numbering that GetDayID returns. Any other id yields "".
        /// </summary>
        public static string GetDayText(string DayID)
        {
            if (DayID == "0")
                return "السبت";
            else if (DayID == "1")
                return "الأحد";
            else if (DayID == "2")
                return "الإثنين";
            else if (DayID == "3")
                return "الثلاثاء";
            else if (DayID == "4")
                return "الأربعاء";
            else if (DayID == "5")
                return "الخميس";
            else if (DayID == "6")
                return "الجمعة";
            else
                return "";
        }
        public static string GetDayID(string Date)
        {
            try
            {
                // Parsing uses en-US, but the "dddd" format uses the current culture. That is why
                // each branch accepts either the English or the Arabic weekday name.
                var day = Convert.ToDateTime(Date, new CultureInfo("en-US")).ToString("dddd");
                if (day == "Saturday" || day == "السبت") return "0";
                else if (day == "Sunday" || day == "الأحد") return "1";
                else if (day == "Monday" || day == "الإثنين") return "2";
                else if (day == "Tuesday" || day == "الثلاثاء") return "3";
                else if (day == "Wednesday" || day == "الأربعاء") return "4";
                else if (day == "Thursday" || day == "الخميس") return "5";
                else if (day == "Friday" || day == "الجمعة") return "6";
                else return "";
            }
            catch (Exception ex)
            {
                // An unparseable date returns "", the same value as an unmatched weekday name.
                return "";
            }
        }
        public static string change(int x)
        {
            // Pads to two digits: 7 becomes "07" and 12 stays "12".
            if (x < 10) { return "0" + x.ToString(); } else { return x.ToString(); }
        }
        public static FileDataType GetFileType(string fileUrl)
        {
            // The extension keeps its leading dot and is lowercased before each compare, so ".PDF"
            // maps to pdf. A path with no extension gives "" and falls through to unknown.
            string extension = Path.GetExtension(fileUrl);
            if (extension.ToLower() == ".pdf")
            {
                return FileDataType.pdf;
            }
            else if (extension.ToLower() == ".png")
            {
                return FileDataType.image;
            }
            else if (extension.ToLower() == ".jpg")
            {
                return FileDataType.image;
            }
            else if (extension.ToLower() == ".jpeg")
            {
                return FileDataType.image;
            }
            else
            {
                return FileDataType.unknown;
            }
        }
        public static bool CheckYear(int year)
        {
            // True when the year is not later than the current Gregorian year from
            // clsGeneral.TodayDate, so the current year passes and the next year fails.
            if (year > clsGeneral.TodayDate.LocalGregorian.Year) { return false; } else return true;
        }
        /// <summary>
        /// Returns the first IPv4 address in the host's DNS entry and skips IPv6 addresses. The
        /// result is not always an address: on failure it is the exception message or the not-found
        /// text.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            try
            {
                var host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ip.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return "Local IP Address Not Found!";
        }
        /// <summary>
        /// Returns true when the folder already exists or was just created, and false when any
        /// exception occurs, such as an invalid path or denied access.
        /// </summary>
        public static bool CreateFolder(string FolderPath)
        {
            try
            {
                if (!Directory.Exists(FolderPath))
                {
                    Directory.CreateDirectory(FolderPath);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static string ConvertToDateFormat(string date)
        {
            // Only an 8-character compact date is reshaped: "12345678" becomes "1234-56-78". The
            // second insert uses index 7 because the first hyphen has shifted the text. Other
            // lengths come back unchanged, and the characters are not checked.
            if (date.Length == 8)
            {
                date = date.Insert(4, "-");
                date = date.Insert(7, "-");
            }
            return date;
        }
        public static int GetTotalSizeMB(string[] urls)
        {
            long totalsize = 0;
            foreach (var url in urls)
            {
                var file = new FileInfo(url);
                totalsize += file.Length;
            }
            // Integer division by 1,048,576 truncates, so 3.5 MB in total reports 3. A missing
            // file makes FileInfo.Length throw, and nothing here catches it.
            return Convert.ToInt32(totalsize / (1024 * 1024));
        }
        /// <summary>
        /// Same property-to-column mapping as ToDataTableWithCount, without the row-number column.
        /// </summary>
        public static DataTable ToDataTable<T>(this IList<T> data)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            foreach (PropertyDescriptor prop in props)
            {
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);

            }
            foreach (T item in data)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor prop in props)
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;

        }
        /// <summary>
        /// Adds day items 01..31 and month items 01..12 from one loop. Year items run from a fixed
        /// first year to the current year + 1, then today is selected. Null pickers are skipped.
        /// Items are appended without clearing, so each picker should be filled only once.
        /// </summary>
        public static void FillDate(BorderlessPicker cmbDay, BorderlessPicker cmbMonth, BorderlessPicker cmbYears)
        {
            for (int d = 1; d <= 31; d++)
            {
                // Zero padding makes the items equal the "dd" and "MM" strings that are selected
                // below; otherwise SelectedItem would find no match for days 1–9.
                var text = d < 10 ? "0" + d : d.ToString();
                if (d <= 12)
                {
                    if (cmbMonth != null) cmbMonth.Items.Add(text);
                }
                if (cmbDay != null)
                    cmbDay.Items.Add(text);
            }
            int firstHijriYear = 1440;
            int firstGregorianYear = 2019;
            // The comparison is case-insensitive: "h" or "H" builds a Hijri year list, and any
            // other value builds a Gregorian one.
            if (Settings.DateType.ToLower() == "h")
            {
                // Formatting as yyyy-MM-dd and splitting gives [0] year, [1] month and [2] day,
                // each already padded to match the picker items.
                var ToDate = clsGeneral.TodayDate.LocalHijri.ToString("yyyy-MM-dd", CultureInfo.GetCultureInfo("ar-SA")).Split('-');
                // Adding 1 also lists next year, so the year range ends one past today.
                var iYearTo = Convert.ToInt32(ToDate[0]) + 1;
                for (int y = firstHijriYear; y <= iYearTo; y++)
                {
                    if (cmbYears != null) cmbYears.Items.Add(y.ToString());
                }
                if (cmbDay != null)
                    cmbDay.SelectedItem = ToDate[2].ToString();
                if (cmbMonth != null)
                    cmbMonth.SelectedItem = ToDate[1].ToString();
                if (cmbYears != null)
                    cmbYears.SelectedItem = ToDate[0].ToString();
            }
            else
            {
                var ToDate = clsGeneral.TodayDate.LocalGregorian.ToString("yyyy-MM-dd", CultureInfo.GetCultureInfo("en-US")).Split('-');
                var iYearTo = Convert.ToInt32(ToDate[0]) + 1;
                for (int y = firstGregorianYear; y <= iYearTo; y++)
                {
                    if (cmbYears != null) cmbYears.Items.Add(y.ToString());
                }
                if (cmbDay != null)
                    cmbDay.SelectedItem = ToDate[2].ToString();
                if (cmbMonth != null)
                    cmbMonth.SelectedItem = ToDate[1].ToString();
                if (cmbYears != null)
                    cmbYears.SelectedItem = ToDate[0].ToString();
            }
        }
        /// <summary>
        /// Treats the input as UTC and returns it in device local time. With clsGeneral.DateType
        /// "h", the input must match one of two exact patterns, chosen by whether it contains '-',
        /// and is output in ar-sa culture. Otherwise an en-us parse is used. Null or empty input,
        /// or any parse failure, returns the input unchanged.
        /// </summary>
        public static string ConvertToLocalTime(string utcDateTime, string Format = "yyyy-MM-dd HH:mm:ss")
        {
            try
            {
                if (string.IsNullOrEmpty(utcDateTime)) return utcDateTime;
                if (clsGeneral.DateType == "h")
                {
                    if (utcDateTime.Contains("-"))
                    {
                        var AsDateTime = DateTime.ParseExact(utcDateTime, "yyyy-MM-dd HH:mm:ss", new CultureInfo("en-us"));
                        // ParseExact yields an Unspecified kind, and ToLocalTime treats that kind
                        // as UTC. This is what turns the stored UTC value into local time.
                        var utcTimeConvertedToLocal = AsDateTime.ToLocalTime();
                        return utcTimeConvertedToLocal.ToString(Format, new CultureInfo("ar-sa"));
                    }
                    else
                    {
                        var AsDateTime = DateTime.ParseExact(utcDateTime, "MM/dd/yyyy HH:mm:ss", new CultureInfo("en-us"));
                        var utcTimeConvertedToLocal = AsDateTime.ToLocalTime();
                        return utcTimeConvertedToLocal.ToString(Format, new CultureInfo("ar-sa"));
                    }
                }
                else
                {
                    var AsDateTime = Convert.ToDateTime(utcDateTime, new CultureInfo("en-us"));
                    return AsDateTime.ToLocalTime().ToString(Format, new CultureInfo("en-us"));
                }
            }
            catch (Exception ex)
            {
                return utcDateTime;
            }
        }
        public static bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }
        public static string GetRandomCode()
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                // A uniform uint mod 990000 gives 0..989999, and adding 10000 shifts it to
                // 10000..999999. The code is therefore always 5 or 6 digits, never shorter.
                uint value = BitConverter.ToUInt32(bytes, 0) % 990000;
                return (value + 10000).ToString();
            }
        }

        /// <summary>
        /// Returns the MD5 digest of the UTF-8 bytes as 32 lowercase hex characters with the
        /// hyphens removed. The same input always gives the same string, so it can be compared with
        /// a stored value.
        /// </summary>
        public static string EncodePassword(string originalPassword)
        {
            Byte[] originalBytes = Encoding.UTF8.GetBytes(originalPassword);
            Byte[] encodedBytes = MD5.Create().ComputeHash(originalBytes);
            return BitConverter.ToString(encodedBytes).Replace("-", "").ToLower();
        }
        /// <summary>
        /// Reads the XML into a DataSet on a background thread and copies the first row of the
        /// "setup" table into clsGeneral.version and Settings.ChatHubUrl. Any failure returns false
        /// after an alert: an unreachable source, a missing table or column, or a non-numeric
        /// version. Fields are assigned in order, so a failure midway leaves the earlier ones
        /// already updated.
        /// </summary>
        public async static Task<bool> GetVersion(string url = "https://updates.example/files/xml/setup.xml")
        {
            return await Task.Run(() =>
            {
                try
                {
                    DataSet ds = new DataSet();
                    string path = url;
                    // With DTD processing prohibited, a document that contains a DTD throws
                    // XmlException, which ends in the catch block.
                    using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                    {
                        ds.ReadXml(reader);
                    }
                    clsGeneral.version.AndroidNumber = Convert.ToInt32(ds.Tables["setup"].Rows[0]["ParentAndroidNumber"].ToString());
                    clsGeneral.version.iPhoneNumber = Convert.ToInt32(ds.Tables["setup"].Rows[0]["ParentiPhoneNumber"].ToString());
                    clsGeneral.version.ServiceURL = ds.Tables["setup"].Rows[0]["ServiceURL"].ToString();
                    clsGeneral.version.Message = ds.Tables["setup"].Rows[0]["NeedUpdateMsg"].ToString();
                    clsGeneral.version.UpdateExeFileName = ds.Tables["setup"].Rows[0]["UpdateExeFileName"].ToString();
                    Settings.ChatHubUrl = ds.Tables["setup"].Rows[0]["ChatHubUrl"].ToString();
                    return true;
                }
                catch (Exception ex)
                {
                    // The alert task is not awaited, so false is returned without waiting for the
                    // user to dismiss it.
                    Xamarin.Forms.Shell.Current.DisplayAlert("خطأ", ex.Message, "موافق");
                    return false;
                }
            });
        }
        /// <summary>
        /// Encodes the text as UTF-16, encrypts it with AES and returns Base64. DecryptKey reverses
        /// this only because it repeats the same password, salt, derivation order and text
        /// encoding. Identical input always gives identical output.
        /// </summary>
        public static string EncryptKey(string clearText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
                // The 32-byte key and then the 16-byte IV come from one derivation stream, so
                // swapping these two calls would change both values.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing the CryptoStream writes the final padded block into ms, which
                        // must happen before ToArray reads it.
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }
        public static string DecryptKey(string cipherText)
        {
            // Null or empty input returns "". Invalid Base64 or bytes that do not decrypt throw to
            // the caller, because this method has no catch.
            if (string.IsNullOrEmpty(cipherText)) { return ""; }
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            // URL decoding turns a Base64 '+' into a space, so spaces are restored to '+' before
            // decoding.
            cipherText = cipherText.Replace(" ", "+");
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        cs.Close();
                    }
                    // UTF-16 must match the encoding that EncryptKey used, or the text comes back
                    // garbled.
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }
        public static string ToURL(string input)
        {
            // Spaces become '+' and reserved characters become %xx escapes; UrlDecode below
            // reverses this.
            return System.Web.HttpUtility.UrlEncode(input);
        }
        public static string UrlDecode(string input)
        {
            return System.Web.HttpUtility.UrlDecode(input);
        }
        /// <summary>
        /// Normalises a number to digits-only international form, using the logged-in user's
        /// country as the parsing region. libphonenumber's INTERNATIONAL format adds the country
        /// calling code and drops a national trunk prefix. On any failure, the input is returned
        /// after it has been stripped to digits.
        /// </summary>
        public static string ConvertMobile(string Mobile)
        {
            try
            {
                Mobile = Regex.Replace(Mobile, @"[^\d]", "");
                Mobile = Regex.Match(Mobile, @"\d+").Value;
                // If currentUser is null, or no country matches its CountryID, the code below
                // throws and the catch returns the stripped digits.
                var cont = clsGeneral.Countries.Where(c => c.ID == clsGeneral.currentUser.UserInfo.CountryID).FirstOrDefault();
                var number = PhoneNumberUtil.GetInstance().Parse(Mobile, cont.Alpha2Code);
                var newNum = PhoneNumberUtil.GetInstance().Format(number, PhoneNumberFormat.INTERNATIONAL);
                var phoneWithNoSymbol = Regex.Replace(newNum, @"[^\d]", "");
                return Regex.Match(phoneWithNoSymbol, @"\d+").Value;
            }
            catch (Exception ex) { return Mobile; }
        }

        /// <summary>
        /// Same normalisation, with a region taken from the given Country. There is no digit
        /// stripping beforehand, and on failure the input comes back exactly as given.
        /// </summary>
        public static string ConvertMobile(string Mobile, Country country)
        {
            try
            {
                var number = PhoneNumberUtil.GetInstance().Parse(Mobile, country.Alpha2Code);
                var newNum = PhoneNumberUtil.GetInstance().Format(number, PhoneNumberFormat.INTERNATIONAL);
                var phoneWithNoSymbol = Regex.Replace(newNum, @"[^\d]", "");
                return Regex.Match(phoneWithNoSymbol, @"\d+").Value;

            }
            catch (Exception ex) { return Mobile; }
        }

        /// <summary>
        /// A path that does not exist yields "" rather than an exception.
        /// </summary>
        public static string FileToBase64String(string Path)
        {
            if (File.Exists(Path))
            {
                return Convert.ToBase64String(File.ReadAllBytes(Path));
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Joins the parts as Years-Month-Day without padding or validation. The year decides the
        /// calendar: above 2000 the date goes into Gdate with type "g" (for example 2019),
        /// otherwise into Hdate with type "h" (for example 1440). A non-numeric year throws
        /// FormatException.
        /// </summary>
        public static CustmDate GetDate(string Day, string Month, string Years)
        {
            var date = Years + "-" + Month + "-" + Day;
            CustmDate custmDate = new CustmDate();
            if (Convert.ToInt32(Years) > 2000)
            {
                custmDate.Gdate = date;
                custmDate.DateType = "g";
            }
            else
            {
                custmDate.Hdate = date;
                custmDate.DateType = "h";
            }
            return custmDate;
        }
        /// <summary>
        /// Returns 1 as soon as any character of strText appears in the letter set, and 0
        /// otherwise. Null input throws; MessageCount catches that.
        /// </summary>
        public static int arabicMesge(string strText)
        {
            const string arabiLetters = "دجحخهعغفقثصضطكمنتالبيسشظزوةىلارؤءئإلإألأآلآ";

            int tmpReturn = 0;
            for (int i = 0; i < strText.Length; i++)
            {
                if (arabiLetters.IndexOf(strText.ElementAt(i)) != -1)
                {
                    tmpReturn = 1;
                    break;
                }
            }
            return tmpReturn;
        }
        /// <summary>
        /// Counts message parts. Text with any letter from arabicMesge uses capacities of 70 for
        /// the first part, 64 for the second and 67 for each later part. Otherwise it uses 160, 146
        /// and 153. An empty message counts as 1 part.
        /// </summary>
        public static int MessageCount(string Message)
        {
            int tmpReturn = 0;
            const int ArbicPartOneSegLen = 70;
            const int ArbicMultiSegLen = 64;
            const int ArbicLinkedSegLen = 67;
            const int LatinPartOneSegLen = 160;
            const int LatinMultiSegLen = 146;
            const int LatinLinkedSegLen = 153;
            int MesgTempLen = 0;
            try
            {
                string strMsg = Message;
                int actualMsgChar = CountChars(strMsg);
                int SMSCapacity = 0;
                int LinkedSMSSegmentLen = 0;
                int SMSSegsCapacity = 0;
                int SMSLeftCapacity = 0;

                if (arabicMesge(strMsg) == 1)
                {
                    SMSCapacity = ArbicPartOneSegLen * 1;
                    SMSSegsCapacity = ArbicLinkedSegLen * 1;
                    SMSLeftCapacity = ArbicMultiSegLen * 1;
                }
                else
                {
                    SMSCapacity = LatinPartOneSegLen * 1;
                    SMSSegsCapacity = LatinLinkedSegLen * 1;
                    SMSLeftCapacity = LatinMultiSegLen * 1;
                }
                if (actualMsgChar <= SMSCapacity)
                {
                    tmpReturn = 1;
                }
                else if (actualMsgChar <= SMSCapacity + SMSLeftCapacity)
                {
                    MesgTempLen = actualMsgChar - SMSCapacity;
                    // Second-part case. An Arabic text of 100 characters gives 100 − 70 = 30, and
                    // ceil(30/64) + 1 = 2 parts.
                    tmpReturn = int.Parse(Math.Ceiling(double.Parse(MesgTempLen.ToString()) / double.Parse(SMSLeftCapacity.ToString())).ToString()) + 1;
                }
                else
                {
                    MesgTempLen = actualMsgChar - SMSCapacity - SMSLeftCapacity;
                    // Third-part-and-beyond case. An Arabic text of 200 characters gives 200 − 70
                    // − 64 = 66, and ceil(66/67) + 2 = 3 parts. A Latin text of 400 characters
                    // gives 400 − 306 = 94, and ceil(94/153) + 2 = 3 parts.
                    tmpReturn = int.Parse(Math.Ceiling(double.Parse(MesgTempLen.ToString()) / double.Parse(SMSSegsCapacity.ToString())).ToString()) + 2;
                }
                MesgTempLen = tmpReturn;
            }
            catch
            {
                // Reached for a null message, which throws in arabicMesge, so the count returned
                // is 0.
                MesgTempLen = tmpReturn;
            }
            return MesgTempLen;
        }
        public static int CountChars(string value)
        {
            if (string.IsNullOrEmpty(value))
                return 0;
            return value.Length;
        }

        /// <summary>
        /// The Base64 is decoded immediately, so invalid input throws FormatException here. The
        /// factory creates a new MemoryStream on each call, so the image can be loaded more than
        /// once from the same bytes.
        /// </summary>
        public static ImageSource LoadImage(string Base64String)
        {
            if (string.IsNullOrEmpty(Base64String)) return null;
            var imageBytes = Convert.FromBase64String(Base64String);
            var image = ImageSource.FromStream(() => new MemoryStream(imageBytes));
            return image;
        }
        public static void SaveLogin(Parent parent)
        {
            // currentUser must be assigned first, because the loginInfo initializer below reads
            // it.
            clsGeneral.currentUser = new LoginData() { UserInfo = parent };

            clsGeneral.loginInfo = new RenvaTo.LoginInfo()
            {
                ID = clsGeneral.currentUser.UserInfo.ID,
                Key = clsGeneral.Key,
                LoginFrom = clsGeneral.AddedFrom,
                UserName = clsGeneral.currentUser.UserInfo.UserName ?? clsGeneral.currentUser.UserInfo.Email,
                UserPassword = clsGeneral.currentUser.UserInfo.UserPassword,
                LoginUserName = Settings.UserNameOrEmail,
                Marhala_ID = 0,
                CountryID = clsGeneral.currentUser.UserInfo.CountryID,
                UserType = "parent",
                UserGuid = clsGeneral.currentUser.UserInfo.GUID.ToString()
            };
        }
        /// <summary>
        /// Resets the stored credentials and last-seen event, message and news ids, then drops the
        /// session objects. Code that needs currentUser, such as ConvertMobile(string), then falls
        /// into its catch path.
        /// </summary>
        public static void Logout()
        {
            Settings.Password = "";
            Settings.UserNameOrEmail = "";
            Settings.LastEventID = 0;
            Settings.LastMessageID = "0";
            Settings.LastNewsID = 0;
            clsGeneral.currentUser = null;
            clsGeneral.loginInfo = null;
        }
    }
    /// <summary>
    /// Country record. ConvertMobile passes Alpha2Code to libphonenumber as the parsing region.
    /// </summary>
    public class Country
    {
        public Country() { }
        public int ID { get; set; }
        public string Name { get; set; }
        public string CountryCode { get; set; }
        public bool AllowsSMS { get; set; }
        public bool Published { get; set; }
        public int DisplayOrder { get; set; }
        public string CurrencyName { get; set; }
        public string CurrencyCode { get; set; }
        public decimal CurrencyRate { get; set; }
        public string MobilePrefix { get; set; }
        public string MobileStartWith { get; set; }
        public int Mobilelength { get; set; }
        public bool Deleted { get; set; }
        public int LastUpdateBy_UserID { get; set; }
        public string LastUpdateDate { get; set; }
        public string Created { get; set; }
        public string AddedFrom { get; set; }
        public string CultureInfo { get; set; }
        public string Alpha2Code { get; set; }
    }
}
