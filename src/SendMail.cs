/*
 * Sends one plain-text email over SMTP using settings held in public fields. sendMail builds the
 * message and client and starts an asynchronous send. smtp_SendCompleted later disposes both and
 * reports the outcome in a message box, so the caller gets no result back.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows;

namespace WinAddress5
{
    class SendMail
    {
        public string MailFrom;
        public string MailFromPass;
        public string Host;
        public int Port;
        public bool Ssl;
        public string FromName;
        public string MailTo;
        public string ToName;
        public string Subject;
        public string Message;

        public SendMail()
        {
        }
        
        /// <summary>
        /// Sets only the addresses, password, subject and body; Host, Port, Ssl, FromName and
        /// ToName must be assigned separately before sendMail.
        /// </summary>
        public SendMail(string _MailFrom, string _MailFromPass, string _MailTo, string _Subject, string _Message, string _smtp)
        {
            MailTo = _MailTo;
            MailFrom = _MailFrom;
            MailFromPass = _MailFromPass;
            Subject = _Subject;
            Message = _Message;
        }

        public  void sendMail() 
        {
            try
            {
                System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
                // MailAddress throws on a null, empty or malformed address. That error lands in
                // the catch below and is shown as the full exception text.
                mail.From = new System.Net.Mail.MailAddress(MailFrom, FromName);
                mail.To.Add(new System.Net.Mail.MailAddress(MailTo, ToName));
                mail.Subject = Subject;
                mail.IsBodyHtml = false;
                mail.Body = Message;

                // The sender address also serves as the SMTP login name, with MailFromPass as its
                // password.
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(this.Host, this.Port)
                    {
                        EnableSsl = Ssl,
                        Credentials = new NetworkCredential(this.MailFrom, this.MailFromPass)
                    };
                smtp.SendCompleted += new System.Net.Mail.SendCompletedEventHandler(smtp_SendCompleted);

                // SendAsync returns at once, so the catch only sees errors raised while building
                // the message or starting the send; later failures arrive in smtp_SendCompleted,
                // which then disposes the client and the message.
                smtp.SendAsync(mail, mail);
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The client and the message, which SendAsync passed through as UserState, are released
        /// before any branch runs, so neither is left undisposed whatever the outcome.
        /// </summary>
        private void smtp_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((System.Net.Mail.SmtpClient)sender).Dispose();
            ((System.Net.Mail.MailMessage)e.UserState).Dispose();
            if (e.Error != null)
            {
                System.Windows.MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                System.Windows.MessageBox.Show("Cancelled sending !");
            }
            else
            {
                System.Windows.MessageBox.Show("Mail successfully sent!");
            }
        }
    }
}
