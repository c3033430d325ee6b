/*
 * String helpers used for scraping: prefix and suffix cuts, text between two markers, phone
 * filtering and formatting, digit extraction and first-match replacement. Two RSA helpers encrypt
 * and decrypt with a key pair held in a per-user key container named after a key string.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>
        /// An n longer than the string gives the whole string; a negative n throws. Left("abcdef",
        /// 3) is "abc".
        /// </summary>
        public static string Left(string s, int n)
        {
            return s.Substring(0, Math.Min(n, s.Length));
        }

        /// <summary>
        /// Right("abcdef", 2) is Substring(6 - 2), which is "ef".
        /// </summary>
        public static string Right(string s, int n)
        {
            return s.Substring(s.Length - Math.Min(n, s.Length));
        }

        /// <summary>
        /// Uses the first start marker and the first end marker after it, and gives "" if either is
        /// missing. GetBetween("a[b]c[d]", "[", "]"): from = 1, to = 3, result "b".
        /// </summary>
        public static string GetBetween(string s, string start, string end)
        {
            var from = s.IndexOf(start, StringComparison.Ordinal);
            var to = from < 0 ? -1 : s.IndexOf(end, from + start.Length, StringComparison.Ordinal);
            return to < 0 ? "" : s.Substring(from + start.Length, to - from - start.Length);
        }

        /// <summary>
        /// A null or empty filter keeps every phone. Otherwise the initials are split on the
        /// separator and the phone must start with one of them. With a non-empty format, each 'x'
        /// takes the next digit and every other character is copied. "0664 1234567" with format
        /// "xxxx xxx xxx" becomes "0664 123 456" plus the leftover "7".
        /// </summary>
        public static string FormatPhone(string phone, string format, string filterInitial)
        {
            if (!string.IsNullOrEmpty(filterInitial) && !filterInitial.Split("倊").Any(initial => phone.StartsWith(initial)))
                return "";
            if (string.IsNullOrEmpty(format))
                return phone;

            var digits = phone.ExtractNumber();
            var result = new StringBuilder();
            var next = 0;
            foreach (var c in format)
            {
                if (c != 'x')
                    result.Append(c);
                else if (next < digits.Length)
                    result.Append(digits[next++]);
            }
            // Digits left over are appended so that none are lost; when there are too few digits,
            // the unused 'x' positions are dropped.
            return result.Append(digits.Substring(next)).ToString();
        }

        public static bool IsNullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static string Suffix(this string s, int n)
        {
            return Right(s, n);
        }

        /// <summary>
        /// char.IsDigit also accepts digits from other scripts, not only 0 through 9.
        /// </summary>
        public static string ExtractNumber(this string s)
        {
            return new string(s.Where(char.IsDigit).ToArray());
        }

        public static string ReplaceFirst(this string s, string oldValue, string newValue)
        {
            var index = s.IndexOf(oldValue, StringComparison.Ordinal);
            // The search is ordinal. An empty oldValue matches at index 0, so newValue is inserted
            // at the front.
            return index < 0 ? s : s.Remove(index, oldValue.Length).Insert(index, newValue);
        }

        public static string[] Split(this string s, string separator, StringSplitOptions options = StringSplitOptions.None)
        {
            return s.Split(new[] { separator }, options);
        }

        public static string EncryptRSA(this string s, string key)
        {
            // Uses OAEP padding and returns Base64. The input length is limited by the key size,
            // and text that is too long throws.
            using (var rsa = Rsa(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(s), true));
        }

        public static string DecryptRSA(this string s, string key)
        {
            // Works only with the same key string under the same user's key container; any other
            // key pair makes Decrypt throw.
            using (var rsa = Rsa(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(s), true));
        }

        // The key pair stays in the user's key container, so a saved password comes back on this machine.
        private static RSACryptoServiceProvider Rsa(string key)
        {
            // The key string is part of the container name, so each key string has its own key
            // pair, created the first time that container is opened.
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "Obsalin" + key });
        }
    }
}
