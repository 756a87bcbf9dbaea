using System;
using System.Text;

namespace WinAddress5.Class
{
    class RandomString
    {
        private const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
        private static readonly Random random = new Random();

        /// <summary>
        /// Returns twelve random lower-case letters and digits, which is always a valid file name.
        /// </summary>
        public static string GetString()
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < 12; i++)
            {
                builder.Append(chars[random.Next(chars.Length)]);
            }
            return builder.ToString();
        }
    }
}
