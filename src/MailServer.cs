/*
 * Supplies a fixed list of SMTP presets that the email settings page binds to its account list and
 * looks up by position.
 */
using System.Collections.Generic;

namespace WinAddress5
{
    class MailServer
    {
        public int Id { get; set; }
        public string Account { get; set; }
        public string Host { get; set; }
        public string Port { get; set; }
        public bool SSL { get; set; }
        public string FontW { get; set; }

        /// <summary>
        /// Each call builds a new list, and Id equals list position. Id 0 is a blank catch-all
        /// entry with empty host and port, drawn bold, while entries 1 to 4 use port 587 with SSL
        /// off.
        /// </summary>
        public static List<MailServer> ServerList()
        {
            return new List<MailServer>()
            {
                new MailServer { Id = 0, Account = "Any Server", Host = "", Port = "", SSL = true, FontW = "Bold" },
                new MailServer { Id = 1, Account = "Google",  Host = "smtp.gmail.com", Port = "587", SSL = false, FontW = "Normal" },
                new MailServer { Id = 2, Account = "Hotmail", Host = "smtp.live.com", Port = "587", SSL = false, FontW = "Normal" },
                new MailServer { Id = 3, Account = "Yahoo",   Host = "smtp.mail.yahoo.com", Port = "587", SSL = false, FontW = "Normal"},
                new MailServer { Id = 4, Account = "WindowsLive",   Host = "smtp.live.com", Port = "587", SSL = false, FontW = "Normal"}
            };
        }
    }
}
